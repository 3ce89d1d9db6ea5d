/*
 * Carries an integer amount with an event; the amount is fixed once constructed.
 */
using System;

namespace Jalreza.XNA
{
    public class CurrencyEventArgs : EventArgs
    {
        public CurrencyEventArgs(int amount)
        {
            Amount = amount;
        }

        public int Amount { get; private set; }
    }
}
