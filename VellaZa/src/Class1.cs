namespace VellaZa
{
	/// <summary>
	/// Summary description for Class1.
	/// </summary>
	public class Class1
	{
		/// <summary>
		/// Sets no state; the class has no fields, so instances hold no data.
		/// </summary>
		public Class1()
		{
		}
	}
}
