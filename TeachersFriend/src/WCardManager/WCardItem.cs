/*
 * Represents one word card with a front text and a back text, which XmlSerializer stores as the
 * Front and Back attributes. IsComplete tells whether both sides carry text.
 */
using System.Xml.Serialization;

namespace TeachersFriend.WCardManager
{
    /// <summary>
    /// A wordcard
    /// </summary>
    [XmlRootAttribute("WordCard", Namespace = "", IsNullable = false)]
    public class WCardItem
    {
        // instanz
        private string m_sFront;
        private string m_sBack;

        [XmlAttributeAttribute(AttributeName = "Front",DataType="string")]
        public string FrontSideText
        {
            get { return m_sFront;}
            set { m_sFront = value;}
        }
        [XmlAttributeAttribute(AttributeName = "Back", DataType = "string")]
        public string BackSideText
        {
            get { return m_sBack;}
            set { m_sBack = value;}
        }

        /// <summary>
        /// XmlSerializer uses this empty constructor when it reads cards back.
        /// </summary>
        public WCardItem() { }

        /// <summary>
        /// Only the front is set here, so the back stays null and IsComplete returns false until
        /// BackSideText is assigned.
        /// </summary>
        public WCardItem(string s)
        {
            m_sFront = s;
        }



        /// <summary>
        /// Both sides are defined
        /// </summary>
        /// <returns></returns>
        public bool IsComplete()
        {
            // A null or empty side makes a card incomplete.
            if (FrontSideText!=null && FrontSideText!="" && BackSideText!=null && BackSideText!="")
                return true;
            return false;
        }
    }

}
