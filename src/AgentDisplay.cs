/*
 * Holds an agent's name, company and numeric ID, set once in the constructor and exposed
 * read-only, and builds the agent's display text from them.
 */
using System;

namespace MelmeVo
{
    public class AgentDisplay
    {
        String _name;
        String _company;
        int _id;

        public AgentDisplay(String name, String company, int id) {
            _name = name;
            _company = company;
            _id = id;
        }

        /// <summary>
        /// A non-empty company gives "company - name", e.g. "North" and "Lee" give "North - Lee"; a
        /// null or empty company gives only the name.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(_company))
            {
                return _company + " - " + _name;
            }
            else
            {
                return _name;
            }
        }

        public String Company
        {
            get { return _company; }
        }

        public String AgentName
        {
            get { return _name; }
        }

        public int ID
        {
            get { return _id; }
        }
    }
}
