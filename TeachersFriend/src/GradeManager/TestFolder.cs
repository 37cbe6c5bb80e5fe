/*
 * Groups tests inside a container and builds its display text from its ancestors; it always
 * reports itself as valid.
 */
namespace TeachersFriend.GradeManager
{
	public class TestFolder:TestContainer
	{
		public TestFolder()
		{
		}

		public override bool ConsistanceIsValid()
		{
			return true;
		}

		public override string GetDisplayText()
		{
			string s="";
			// For root > A > B, B shows " A B", because the root's title is left out.
			if (ParentFolder!=null)
			{
				if (ParentFolder.ParentFolder != null)
					s=ParentFolder.GetDisplayText();
			}
			s = s + " " + this.Titel;
			return s;
		}
	}
}
