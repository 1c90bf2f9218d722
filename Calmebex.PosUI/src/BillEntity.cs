/*
 * Plain data holder for one bill: a code, a time and an amount, with properties that only read or
 * write their backing fields.
 */
using System;

namespace Calmebex.PosUI
{
    class BillEntity
    {
        private string _BillCode;
        private DateTime _Time;
        /// <summary>
        /// The amount is kept as text, so no number format or range is enforced here.
        /// </summary>
        private string _Money;

        public string BillCode
        {
            get { return _BillCode; }
            set { this._BillCode = value; }
        }
        public DateTime Time
        {
            get { return _Time; }
            set { this._Time = value; }
        }
        public string Money
        {
            get { return _Money; }
            set { this._Money = value; }
        }

    }
}
