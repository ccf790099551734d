/*
 * Implements IEnvironment by returning the machine's local clock time.
 */
using System;

namespace MelveTor.Environmental
{
    public class SystemEnvironment : IEnvironment
    {
        public DateTime Now
        {
            get
            {
                return System.DateTime.Now;
            }
        }
    }
}
