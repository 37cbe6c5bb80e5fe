namespace VellaZa.Shareware
{
	/// <summary>
	/// One entry of the registration data: the name of its field and the value entered.
	/// </summary>
	public class RegInfoItem
	{
		public string Name;
		public string Value;

		public RegInfoItem()
		{
		}
	}
}
