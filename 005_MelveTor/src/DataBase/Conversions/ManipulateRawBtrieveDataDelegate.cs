namespace MelveTor.DataBase.Conversions
{
	/// <summary>
	/// Called from a Conversion's perform step to allow manipulating the raw
	/// btrieve data.
	/// </summary>
	public delegate void ManipulateRawBtrieveDataDelegate(int recordSize, ref byte[] dataBuffer);
}
