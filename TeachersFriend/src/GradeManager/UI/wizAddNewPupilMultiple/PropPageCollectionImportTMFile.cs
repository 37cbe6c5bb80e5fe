/*
 * Wraps the TeachersMate-file page in a one-page wizard for a grade. On final validation it has
 * that page import its file and then reports the wizard as valid.
 */
using System.Windows.Forms;
using GenericsLib.UI;
using TeachersFriend.GradeManager.UI.wizAddNewPupil;

namespace TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple
{
    public class PropPageCollectionImportTMFile : PropertyCollection
    {
        public Grade m_Grade;
        ctlAddPupil_ImportTMFile m_oSelectFile;

        public PropPageCollectionImportTMFile(Grade g)
        {
            m_Grade = g;   
            m_oSelectFile = new ctlAddPupil_ImportTMFile(g);
            this.PropPageAdd(m_oSelectFile);
        }

        protected override string GetWizzardHeaderString()
        {
            return "Schülerliste aus TeachersMate-Datei übernehmen";
        }

        public override void FinalValidate(FinalValidateEventArgs fvea)
        {
            // The import runs before FinalValid is set, so an exception thrown by ImportFile
            // leaves the flag unset.
            m_oSelectFile.ImportFile();
            fvea.FinalValid = true;
        }
    }
}
