/*
 * Builds a two-page wizard that turns pasted text into pupils for a grade. The paste page writes
 * its lines into m_RawStringData, the result page parses them into a pupil list, and FinalValidate
 * imports the pupils chosen on the result page into m_Grade.
 */
using System;
using System.Windows.Forms;
using GenericsLib.UI;
using TeachersFriend.GradeManager.UI.wizAddNewPupil;

namespace TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple
{
    /// <summary>
    /// ASSISTANT for Importing PUPILS 
    /// </summary>
    public class PropPageCollectionAddNewPupilMultiple : PropertyCollection
    {
        public Grade m_Grade;
        /// <summary>
        /// Shared by both pages. It starts as an empty array so that both the paste page and the
        /// parse loop can use it before anything has been pasted.
        /// </summary>
        public String[] m_RawStringData = new String[0];

        ctlAddPupil_InsertMultipleResult m_ppResult;

        public PropPageCollectionAddNewPupilMultiple(Grade g)
        {
            m_Grade = g;
            ctlAddPupil_InsertMultiple pp = new ctlAddPupil_InsertMultiple(this);
            this.PropPageAdd(pp);

            // offenenen Frame für Schülerabfrage for Import hinzufügen (resultpage)
            m_ppResult = new ctlAddPupil_InsertMultipleResult(this);
            this.PropPageAdd(m_ppResult);
            
        }

        protected override string GetWizzardHeaderString()
        {
            return "Schülerliste importieren";
        }

        public override void FinalValidate(FinalValidateEventArgs fvea)
        {
            fvea.FinalValid = true;
            m_ppResult.ImportSelectedPups();
        }
    }
}
