/*
 * Orders Parameter objects by Name with ordinal comparison, ignoring values and culture.
 */
using System;
using System.Collections.Generic;

namespace LanroMex.OAuth
{
    public class ParameterComparer : IComparer<Parameter>
    {
        public int Compare(Parameter x, Parameter y)
        {
            return String.Compare(x.Name, y.Name, StringComparison.Ordinal);
        }
    }
}
