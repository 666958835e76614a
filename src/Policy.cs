using System;

namespace MelmeVo
{
    /// <summary>
    /// Immutable record of one policy; all values are fixed at construction, and sorting a list of
    /// them orders by inception date, then by policy number.
    /// </summary>
    public class Policy : IComparable
    {
        private string _policy = null;
        private string _agent = null;
        private decimal _premium = 0;
        private string _coverage = null;
        private DateTime _inception;
        private DateTime _expiration;
        private int _term = 0;

        public Policy(string policy, string agent, decimal premium, string coverage, DateTime inception,
            DateTime expiration, int term)
        {
            _policy = policy;
            _agent = agent;
            _premium = premium;
            _coverage = coverage;
            _inception = inception;
            _expiration = expiration;
            _term = term;
        }

        /// <summary>
        /// Earlier inception sorts first; on the same inception, the policy numbers' ordinal order
        /// decides. The argument must be a Policy, because the cast throws
        /// for any other type.
        /// </summary>
        public int CompareTo(object obj)
        {
           Policy p = (Policy)obj;

            int result = this._inception.CompareTo(p._inception);

            if (result == 0)
            {
               result = string.CompareOrdinal(this._policy, p._policy);
            }

            return result;
        }


        /// <summary>
        /// Null when the policy was built with a null number; no value is checked or normalised.
        /// </summary>
        public string PolicyNumber
        {
            get { return _policy; }
        }

        public string Agent
        {
            get { return _agent; }
        }

        public decimal Premium
        {
            get { return _premium; }
        }

        public string Coverage
        {
            get { return _coverage; }
        }

        public DateTime Inception
        {
            get { return _inception; }
        }

        public DateTime Expiration
        {
            get { return _expiration; }
        }

        public int Term
        {
            get { return _term; }
        }


    }
}
