/*
 * Exposes a shared set of 16x16 images as static properties, loaded once by the static constructor
 * from the resource entry "imgList.ImageStream" into the static m_imgList. Each property returns
 * the image at a fixed position in that list. The instance constructor builds a second,
 * designer-owned ImageList from the same resource, which the static properties don't read. Dispose
 * releases only the designer's components container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace TeachersFriend.Controls
{
    public class TFImages_ctrl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ImageList imgList;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared by every static image property and filled by the static constructor, so no
        /// instance of the control has to exist before the images are used.
        /// </summary>
        private static System.Windows.Forms.ImageList m_imgList;

        public TFImages_ctrl()
        {
            InitializeComponent();


        }
        /// <summary>
        /// Runs once, before the first use of any static member, so the list is loaded before the
        /// first property read.
        /// </summary>
        static TFImages_ctrl()
        {
            TFImages_ctrl.m_imgList = new ImageList();
            TFImages_ctrl.m_imgList.ImageSize = new Size(16, 16);
            // A ResourceManager keyed on this type reads the type's own resources, under the same
            // key that InitializeComponent uses for the instance list.
            ResourceManager rm = new ResourceManager(typeof(TFImages_ctrl));
            TFImages_ctrl.m_imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(rm.GetObject("imgList.ImageStream")));
            TFImages_ctrl.m_imgList.TransparentColor = System.Drawing.Color.Transparent;
        }
        #region Images 
        //default Size
        public static System.Drawing.Image PupilWarning
        {
            // Indexes are positions in the stored image stream and don't follow declaration order:
            // PupilWarning is 8 while PupilNew is 1. An index past the number of stored images
            // makes the getter throw ArgumentOutOfRangeException.
            get { return m_imgList.Images[8]; }
        }

        public static System.Drawing.Image PupilNew
        {
            get { return m_imgList.Images[1]; }
        }

        public static System.Drawing.Image TestNew
        {
            get { return m_imgList.Images[0]; }
        }
        public static System.Drawing.Image WordCardNew
        {
            get { return m_imgList.Images[2]; }
        }

        public static System.Drawing.Image ImportPupils
        {
            get { return m_imgList.Images[5]; }
        }
        public static System.Drawing.Image EditPupil
        {
            get { return m_imgList.Images[7]; }
        }
        public static System.Drawing.Image EditTest
        {
            get { return m_imgList.Images[6]; }
        }
        public static System.Drawing.Image PrintPreferences
        {
            get { return m_imgList.Images[9]; }
        }
        public static System.Drawing.Image SWSLicense
        {
            get { return m_imgList.Images[10]; }
        }
        public static System.Drawing.Image Register
        {
            get { return m_imgList.Images[11]; }
        }
        public static System.Drawing.Image HelpContent
        {
            get { return m_imgList.Images[12]; }
        }
        public static System.Drawing.Image HelpIndex
        {
            get { return m_imgList.Images[13]; }
        }
        public static System.Drawing.Image Changes
        {
            get { return m_imgList.Images[14]; }
        }
        public static System.Drawing.Image FolderNew
        {
            get { return m_imgList.Images[15]; }
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call, so the components container is
            // released then and skipped on the finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TFImages_ctrl));
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            // 
            // imgList
            // 
            this.imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TFImages_ctrl
            // 
            this.Name = "TFImages_ctrl";
            this.Size = new System.Drawing.Size(296, 160);

        }
        #endregion
    }

}
