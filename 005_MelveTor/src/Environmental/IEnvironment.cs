/*
 * Exposes the current time through an interface, so any implementation supplies the clock value.
 */
using System;

namespace MelveTor.Environmental
{
    public interface IEnvironment
    {
        DateTime Now { get; }
    }
}
