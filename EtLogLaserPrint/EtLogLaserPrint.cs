using System;
using System.Drawing.Printing;
using EtLogResources;
using EtLogModel;
using SelneVio;
using System.Data.Entity;


namespace EtLogLaserPrint
{
	/// <summary>
	/// Delegate used to handle printing completing messages
	/// </summary>
	public delegate void Printed(PrintStatus Status);

	/// <summary>
	/// Describes what occurred during printing
	/// </summary>
	public enum PrintStatus
	{
		/// <summary>
		/// Something went wrong printing
		/// </summary>
		Error,

		/// <summary>
		/// A preview was done
		/// </summary>
		Preview,

		/// <summary>
		/// The documents were successfully printed
		/// </summary>
		Printed,

		/// <summary>
		/// There was nothing to print
		/// </summary>
		Empty,

		/// <summary>
		/// A print job is starting
		/// </summary>
		START,

		/// <summary>
		/// A print job is under way
		/// </summary>
		PRINTING,

		/// <summary>
		/// The documents were printed, but with errors
		/// </summary>
		Error_Succed,

	}
}
