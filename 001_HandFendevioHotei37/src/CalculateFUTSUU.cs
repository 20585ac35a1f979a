/*
 * Registers the FUTSUU form, but Calculate is empty, so no values change.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    public class CalculateFUTSUU : Hand.Fendevio.Lambda.ICalculate
    {
        public string FormName { get { return "FUTSUU"; } }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
        }
    }
}
