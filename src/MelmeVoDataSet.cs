using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace MelmeVo
{
    /// <summary>
    /// Typed data set of the agents, the customers and the notes (one Policies row a note) that the
    /// pages print. It reads and writes them as a DataSet XML file with ReadXml and WriteXml.
    /// </summary>
    public class MelmeVoDataSet : DataSet
    {
        /// <summary>
        /// Makes the three tables with their columns; each table's key is its ID column.
        /// </summary>
        public MelmeVoDataSet()
        {
            DataSetName = "MelmeVoDataSet";
            string contact = "Name Company Address1 City State Zip Phone Fax";
            AddColumns(AddTable("Agent", b => new AgentRow(b)), typeof(string), contact);
            AddColumns(AddTable("Customer", b => new CustomerRow(b)), typeof(string), contact);
            DataTable policies = AddTable("Policies", b => new PoliciesRow(b));
            AddColumns(policies, typeof(decimal), "Financed FinCharge Payments InstallmentAmt TotalSections Down");
            AddColumns(policies, typeof(string), "APR Classification");
            AddColumns(policies, typeof(int), "InstallmentNum");
            AddColumns(policies, typeof(DateTime), "Due");
            AddColumns(policies, typeof(decimal), "SLTax Fees StampFees Other1 Other2 Other3");
            AddColumns(policies, typeof(string), "Description1 Description2 Description3");
            for (int n = 1; n <= 7; n++)
            {
                AddColumns(policies, typeof(string), string.Format("PolicyNo{0} Agent{0} Coverage{0} Term{0}", n));
                AddColumns(policies, typeof(decimal), "Premium" + n);
                AddColumns(policies, typeof(DateTime), string.Format("Inception{0} Expiration{0}", n));
            }
        }

        /// <summary>
        /// The agents, keyed by ID.
        /// </summary>
        public DataTable Agent
        {
            get { return Tables["Agent"]; }
        }

        /// <summary>
        /// The customers, keyed by ID.
        /// </summary>
        public DataTable Customer
        {
            get { return Tables["Customer"]; }
        }

        /// <summary>
        /// The notes, one row each, keyed by ID.
        /// </summary>
        public DataTable Policies
        {
            get { return Tables["Policies"]; }
        }

        /// <summary>
        /// Adds a table whose rows the given function makes, with its int key column ID.
        /// </summary>
        private DataTable AddTable<TRow>(string name, Func<DataRowBuilder, TRow> create) where TRow : DataRow
        {
            DataTable table = new RowTable<TRow>(name, create);
            Tables.Add(table);
            table.PrimaryKey = new DataColumn[] { table.Columns.Add("ID", typeof(int)) };
            return table;
        }

        /// <summary>
        /// Adds one column of the given type for each space-separated name.
        /// </summary>
        private static void AddColumns(DataTable table, Type type, string names)
        {
            foreach (string name in names.Split(' '))
            {
                table.Columns.Add(name, type);
            }
        }

        /// <summary>
        /// A table whose rows are TRow, also those that ReadXml makes.
        /// </summary>
        public class RowTable<TRow> : DataTable where TRow : DataRow
        {
            private readonly Func<DataRowBuilder, TRow> _create;

            internal RowTable(string name, Func<DataRowBuilder, TRow> create) : base(name)
            {
                _create = create;
            }

            /// <summary>
            /// The typed row class.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            /// <summary>
            /// Makes a typed row.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return _create(builder);
            }
        }

        /// <summary>
        /// Base of the typed rows: each property reads the column of its own name.
        /// </summary>
        public abstract class TypedRow : DataRow
        {
            internal TypedRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The column's value. An empty string column gives null; an empty column of another
            /// type throws StrongTypingException, so callers test it for DBNull first.
            /// </summary>
            protected T Value<T>([CallerMemberName] string column = null)
            {
                object value = this[column];
                if (value is DBNull)
                {
                    if (default(T) == null)
                    {
                        return default(T);
                    }
                    throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column, Table.TableName), null);
                }
                return (T)value;
            }
        }

        /// <summary>
        /// The columns that agents and customers share: key, name, company, address and numbers.
        /// </summary>
        public abstract class ContactRow : TypedRow
        {
            internal ContactRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>Key, carried by the pick-list entries.</summary>
            public int ID { get { return Value<int>(); } }
            /// <summary>Person's name.</summary>
            public string Name { get { return Value<string>(); } }
            /// <summary>Company; for a customer, the doing-business-as name.</summary>
            public string Company { get { return Value<string>(); } }
            /// <summary>Street address.</summary>
            public string Address1 { get { return Value<string>(); } }
            /// <summary>City.</summary>
            public string City { get { return Value<string>(); } }
            /// <summary>State.</summary>
            public string State { get { return Value<string>(); } }
            /// <summary>Zip code.</summary>
            public string Zip { get { return Value<string>(); } }
            /// <summary>Phone, "(   )    -" when blank.</summary>
            public string Phone { get { return Value<string>(); } }
            /// <summary>Fax, "(   )    -" when blank.</summary>
            public string Fax { get { return Value<string>(); } }
        }

        /// <summary>
        /// One agent.
        /// </summary>
        public class AgentRow : ContactRow
        {
            internal AgentRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>
        /// One customer.
        /// </summary>
        public class CustomerRow : ContactRow
        {
            internal CustomerRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>
        /// One note: its disclosure amounts, payment schedule, special items and up to seven
        /// policies; slot N is empty when InceptionN is.
        /// </summary>
        public class PoliciesRow : TypedRow
        {
            internal PoliciesRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>A. Amount financed.</summary>
            public decimal Financed { get { return Value<decimal>(); } }
            /// <summary>B. Finance charge.</summary>
            public decimal FinCharge { get { return Value<decimal>(); } }
            /// <summary>C. Total of payments.</summary>
            public decimal Payments { get { return Value<decimal>(); } }
            /// <summary>Annual percentage rate as text, e.g. "12.5"; may be empty.</summary>
            public string APR { get { return Value<string>(); } }
            /// <summary>Number of installments.</summary>
            public int InstallmentNum { get { return Value<int>(); } }
            /// <summary>Amount of each installment.</summary>
            public decimal InstallmentAmt { get { return Value<decimal>(); } }
            /// <summary>"Commercial", or any other text for personal/consumer.</summary>
            public string Classification { get { return Value<string>(); } }
            /// <summary>First installment due.</summary>
            public DateTime Due { get { return Value<DateTime>(); } }
            /// <summary>Grand total of premiums, fees, etc.</summary>
            public decimal TotalSections { get { return Value<decimal>(); } }
            /// <summary>Down payment.</summary>
            public decimal Down { get { return Value<decimal>(); } }
            /// <summary>S/L tax; may be empty.</summary>
            public decimal SLTax { get { return Value<decimal>(); } }
            /// <summary>Fully earned fees; may be empty.</summary>
            public decimal Fees { get { return Value<decimal>(); } }
            /// <summary>Stamping fee; may be empty.</summary>
            public decimal StampFees { get { return Value<decimal>(); } }
            /// <summary>First other item; may be empty.</summary>
            public decimal Other1 { get { return Value<decimal>(); } }
            /// <summary>Second other item; may be empty.</summary>
            public decimal Other2 { get { return Value<decimal>(); } }
            /// <summary>Third other item; may be empty.</summary>
            public decimal Other3 { get { return Value<decimal>(); } }
            /// <summary>Description of Other1.</summary>
            public string Description1 { get { return Value<string>(); } }
            /// <summary>Description of Other2.</summary>
            public string Description2 { get { return Value<string>(); } }
            /// <summary>Description of Other3.</summary>
            public string Description3 { get { return Value<string>(); } }

            /// <summary>Slot 1: policy number.</summary>
            public string PolicyNo1 { get { return Value<string>(); } }
            /// <summary>Slot 1: insurance company or general agent.</summary>
            public string Agent1 { get { return Value<string>(); } }
            /// <summary>Slot 1: premium.</summary>
            public decimal Premium1 { get { return Value<decimal>(); } }
            /// <summary>Slot 1: coverage.</summary>
            public string Coverage1 { get { return Value<string>(); } }
            /// <summary>Slot 1: inception; empty for an empty slot.</summary>
            public DateTime Inception1 { get { return Value<DateTime>(); } }
            /// <summary>Slot 1: expiration.</summary>
            public DateTime Expiration1 { get { return Value<DateTime>(); } }
            /// <summary>Slot 1: term in years, as text.</summary>
            public string Term1 { get { return Value<string>(); } }

            /// <summary>Slot 2: policy number.</summary>
            public string PolicyNo2 { get { return Value<string>(); } }
            /// <summary>Slot 2: insurance company or general agent.</summary>
            public string Agent2 { get { return Value<string>(); } }
            /// <summary>Slot 2: premium.</summary>
            public decimal Premium2 { get { return Value<decimal>(); } }
            /// <summary>Slot 2: coverage.</summary>
            public string Coverage2 { get { return Value<string>(); } }
            /// <summary>Slot 2: inception; empty for an empty slot.</summary>
            public DateTime Inception2 { get { return Value<DateTime>(); } }
            /// <summary>Slot 2: expiration.</summary>
            public DateTime Expiration2 { get { return Value<DateTime>(); } }
            /// <summary>Slot 2: term in years, as text.</summary>
            public string Term2 { get { return Value<string>(); } }

            /// <summary>Slot 3: policy number.</summary>
            public string PolicyNo3 { get { return Value<string>(); } }
            /// <summary>Slot 3: insurance company or general agent.</summary>
            public string Agent3 { get { return Value<string>(); } }
            /// <summary>Slot 3: premium.</summary>
            public decimal Premium3 { get { return Value<decimal>(); } }
            /// <summary>Slot 3: coverage.</summary>
            public string Coverage3 { get { return Value<string>(); } }
            /// <summary>Slot 3: inception; empty for an empty slot.</summary>
            public DateTime Inception3 { get { return Value<DateTime>(); } }
            /// <summary>Slot 3: expiration.</summary>
            public DateTime Expiration3 { get { return Value<DateTime>(); } }
            /// <summary>Slot 3: term in years, as text.</summary>
            public string Term3 { get { return Value<string>(); } }

            /// <summary>Slot 4: policy number.</summary>
            public string PolicyNo4 { get { return Value<string>(); } }
            /// <summary>Slot 4: insurance company or general agent.</summary>
            public string Agent4 { get { return Value<string>(); } }
            /// <summary>Slot 4: premium.</summary>
            public decimal Premium4 { get { return Value<decimal>(); } }
            /// <summary>Slot 4: coverage.</summary>
            public string Coverage4 { get { return Value<string>(); } }
            /// <summary>Slot 4: inception; empty for an empty slot.</summary>
            public DateTime Inception4 { get { return Value<DateTime>(); } }
            /// <summary>Slot 4: expiration.</summary>
            public DateTime Expiration4 { get { return Value<DateTime>(); } }
            /// <summary>Slot 4: term in years, as text.</summary>
            public string Term4 { get { return Value<string>(); } }

            /// <summary>Slot 5: policy number.</summary>
            public string PolicyNo5 { get { return Value<string>(); } }
            /// <summary>Slot 5: insurance company or general agent.</summary>
            public string Agent5 { get { return Value<string>(); } }
            /// <summary>Slot 5: premium.</summary>
            public decimal Premium5 { get { return Value<decimal>(); } }
            /// <summary>Slot 5: coverage.</summary>
            public string Coverage5 { get { return Value<string>(); } }
            /// <summary>Slot 5: inception; empty for an empty slot.</summary>
            public DateTime Inception5 { get { return Value<DateTime>(); } }
            /// <summary>Slot 5: expiration.</summary>
            public DateTime Expiration5 { get { return Value<DateTime>(); } }
            /// <summary>Slot 5: term in years, as text.</summary>
            public string Term5 { get { return Value<string>(); } }

            /// <summary>Slot 6: policy number.</summary>
            public string PolicyNo6 { get { return Value<string>(); } }
            /// <summary>Slot 6: insurance company or general agent.</summary>
            public string Agent6 { get { return Value<string>(); } }
            /// <summary>Slot 6: premium.</summary>
            public decimal Premium6 { get { return Value<decimal>(); } }
            /// <summary>Slot 6: coverage.</summary>
            public string Coverage6 { get { return Value<string>(); } }
            /// <summary>Slot 6: inception; empty for an empty slot.</summary>
            public DateTime Inception6 { get { return Value<DateTime>(); } }
            /// <summary>Slot 6: expiration.</summary>
            public DateTime Expiration6 { get { return Value<DateTime>(); } }
            /// <summary>Slot 6: term in years, as text.</summary>
            public string Term6 { get { return Value<string>(); } }

            /// <summary>Slot 7: policy number.</summary>
            public string PolicyNo7 { get { return Value<string>(); } }
            /// <summary>Slot 7: insurance company or general agent.</summary>
            public string Agent7 { get { return Value<string>(); } }
            /// <summary>Slot 7: premium.</summary>
            public decimal Premium7 { get { return Value<decimal>(); } }
            /// <summary>Slot 7: coverage.</summary>
            public string Coverage7 { get { return Value<string>(); } }
            /// <summary>Slot 7: inception; empty for an empty slot.</summary>
            public DateTime Inception7 { get { return Value<DateTime>(); } }
            /// <summary>Slot 7: expiration.</summary>
            public DateTime Expiration7 { get { return Value<DateTime>(); } }
            /// <summary>Slot 7: term in years, as text.</summary>
            public string Term7 { get { return Value<string>(); } }
        }
    }
}
