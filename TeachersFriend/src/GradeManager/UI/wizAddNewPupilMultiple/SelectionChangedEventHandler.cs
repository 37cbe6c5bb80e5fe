/*
 * Declares the callback signature for a selection change, which passes only the sender.
 */
namespace TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple
{
	public delegate void SelectionChangedEventHandler(object sender);
}
