/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace GenericsLib
{
    public class Class1
	{
		public Class1()
		{
		}
	}
}
