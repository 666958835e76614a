/*
 * Checks the pick-list text of agent and customer entries: an agent shows its company, a dash,
 * then the name when the company is non-empty, and a customer shows only its first argument.
 */
using Xunit;

namespace MelmeVo.Tests
{
    /// <summary>
    /// The texts of the agent and customer pick-list entries.
    /// </summary>
    public class DisplayTests
    {
        [Fact]
        public void AgentDisplayPutsTheCompanyFirstWhenThereIsOne()
        {
            Assert.Equal("Roe Agency - Jane Roe", new AgentDisplay("Jane Roe", "Roe Agency", 1).ToString());
            Assert.Equal("Jane Roe", new AgentDisplay("Jane Roe", null, 1).ToString());
            // An empty company is treated like a null one, so no stray dash is left in front of
            // the name.
            Assert.Equal("Jane Roe", new AgentDisplay("Jane Roe", "", 1).ToString());
        }

        [Fact]
        public void CustomerDisplayShowsOnlyTheDoingBusinessAsName()
        {
            Assert.Equal("Doe Farms", new CustomerDisplay("Doe Farms", "John Doe", 2).ToString());
            // The second argument is not used as a fallback, so the text itself is null.
            Assert.Null(new CustomerDisplay(null, "John Doe", 2).ToString());
        }
    }
}
