/*
 * Holds a customer's doing-business-as name, customer name and ID, set once in the constructor and
 * exposed read-only.
 */
using System;

namespace MelmeVo
{
    public class CustomerDisplay
    {
        String _name;
        String _company;
        int _id;

        public CustomerDisplay(String doingBusinessAs, String name, int id)
        {
            _company = doingBusinessAs;
            _name = name;
            _id = id;
        }

        /// <summary>
        /// The display text is only the doing-business-as value, so the customer name never appears
        /// in it.
        /// </summary>
        public override string ToString()
        {
            return _company;
        }

        public int ID
        {
            get { return _id; }
        }

        public String DoingBusinessAs
        {
            get { return _company; }
        }

        public String CustomerName
        {
            get { return _name; }
        }
    }
}
