/*
 * Runs a first wizard where the user picks how to add pupils to a grade, then opens the matching
 * follow-up wizard. The constructor sets the welcome text and adds the mode page, hiding its
 * direct-input option when asked. FinalValidate reads the mode page's option buttons. For each
 * checked one, it builds and shows the clipboard wizard, the TeachersMate-file wizard, or the
 * single-pupil wizard with a fresh Pupil, all for the same m_Grade.
 */
using System;
using System.Windows.Forms;
using GenericsLib.UI;
using TeachersFriend.GradeManager.UI.wizAddNewPupil;

namespace TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple
{
    /// <summary>
    /// Dieser ctl stellt drei verschiedene Möglichkeiten bereit, um Schülerlisten zu importieren:
    /// 1: Aus einer anderen Datei übernehmen
    /// 2: Schülerdaten aus der Zwischenablage einfügen
    /// 3: Schülerdaten jetzt eingeben (direkt Eingabe)
    /// </summary>
    public class PropPageCollectionSelectImportMode : PropertyCollection
    {
        public Grade m_Grade;
        
        protected ctlAddPupil_SelectMode m_ctlAddPupil_SelectMode;

        public PropPageCollectionSelectImportMode(Grade g, bool bShowDirectPupilInput)
        {
            m_Grade = g;   

            String strWelcomeInfo = "Dieser Assistent unterstützt Sie beim Import von mehreren Schülern.\r\n\r\n"
                + "- Sie können Schülerdaten aus der Zwischenablage importieren\r\n"
                + "- Sie können Schülerdaten aus einer anderen TeachersMate-Datei übernehmen\r\n"
                + "- Die übernommen Daten können später verändert oder erweitert werden\r\n";


            this.SetWelcomeInfo("Schülerlisten importieren", strWelcomeInfo);

            m_ctlAddPupil_SelectMode = new ctlAddPupil_SelectMode();
            // When bShowDirectPupilInput is false, the mode page is told to drop the direct-entry
            // choice before it is added.
            if(!bShowDirectPupilInput)
            {
                m_ctlAddPupil_SelectMode.DontShowDirectPupilInput();
            }

            this.PropPageAdd(m_ctlAddPupil_SelectMode);
        }

        protected override string GetWizzardHeaderString()
        {
            return "Schülerliste importieren";
        }

        public override void FinalValidate(FinalValidateEventArgs fvea)
        {
            // The mode choice itself is always accepted. The follow-up wizard is built and shown
            // from inside this validation step.
            fvea.FinalValid = true;

            if (m_ctlAddPupil_SelectMode.optImportClipboard.Checked)
            {
                PropPageCollectionAddNewPupilMultiple ppcoll = new PropPageCollectionAddNewPupilMultiple(m_Grade);
                // mache Asisstenten sichtbar!
                ppcoll.ShowWizzard();
            }

            if (m_ctlAddPupil_SelectMode.optImportTMFile.Checked)
            {
                PropPageCollectionImportTMFile pc = new PropPageCollectionImportTMFile(m_Grade);
                pc.ShowWizzard();
            }

            if (m_ctlAddPupil_SelectMode.optDirectEnterPupils.Checked)
            {
                // Direct entry starts from an empty Pupil object, passed with m_Grade to the
                // single-pupil wizard. ShowWizzard is called with false here, unlike in the other
                // two branches.
                Pupil pup = new Pupil();
                wizAddNewPupil.PropPageCollectionAddNewPupil oWizAddNewPupil = new TeachersFriend.GradeManager.UI.wizAddNewPupil.PropPageCollectionAddNewPupil(m_Grade, pup);
                oWizAddNewPupil.ShowWizzard(false);
            }
    
        }
    }
}
