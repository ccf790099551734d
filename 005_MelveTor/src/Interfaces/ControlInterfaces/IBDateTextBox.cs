/*
 * Date text box exposing its value as a nullable DateTime.
 */
using System;

namespace MelveTor.Interfaces.ControlInterfaces
{
    public interface IBDateTextBox
    {
		#region Properties

        DateTime? DateTime { get; set; }

        #endregion
    }
}
