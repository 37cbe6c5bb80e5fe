/*
 * Shows a choice between direct grade entry and a points-based test as radio buttons, with
 * read-only texts explaining each option. Other code reads the choice only through TestType.
 * Direct entry is checked when the page opens, and PageDataValid never blocks leaving the page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TeachersFriend.GradeManager.UI.wizAddNewTestItem
{
	/// <summary>
	/// Wizard page where the user chooses direct grade entry or a points-based test.
	/// </summary>
	public class ctlAddTest_selectTestType : ctl_wizBasePage
	{
		/// <summary>
		/// Only this button's Checked state decides TestType; optNoteOnlyTest starts checked, so
		/// the default result is eDirectEnterTest.
		/// </summary>
		private System.Windows.Forms.RadioButton optPointedTest;
		private System.Windows.Forms.RadioButton optNoteOnlyTest;
		/// <summary>
		/// Hidden and disabled at design time, so the user cannot select it.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButton1;
		/// <summary>
		/// These three read-only, borderless boxes explain the options; textBox2 is disabled and
		/// hidden along with radioButton1.
		/// </summary>
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;

		/// <summary>
		/// Any state other than the pointed option maps to direct entry, including the hidden,
		/// disabled third option.
		/// </summary>
		public eTestType TestType
		{
			get
			{
				if ( this.optPointedTest.Checked == true )
				{
					return eTestType.ePositivePointedTest ;
				}
				else
				{
					return eTestType.eDirectEnterTest ;
				}
			}
		}

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ctlAddTest_selectTestType()
		{
			// Dieser Aufruf ist für den Designer erforderlich.
			InitializeComponent();
		}

		/// <summary>
		/// Nothing to exchange; the choice is read through TestType.
		/// </summary>
		public override void UpdateUIData(bool bSaveAndValidate)
		{

		}

		/// <summary>
		/// Accepts every state, because TestType maps any combination of checked buttons to a valid
		/// test type.
		/// </summary>
		public override bool PageDataValid()
		{
			return true ;
		}

		// ------------------------------------------------------
		// ------------------------------------------------------
		// ------------------------------------------------------
		// ------------------------------------------------------
		// ------------------------------------------------------
		// ------------------------------------------------------
		// ------------------------------------------------------
		public enum eTestType
		{
			/// <summary>
			/// The values are explicit, so keep them fixed if they are stored or compared as
			/// numbers.
			/// </summary>
			ePositivePointedTest = 0,
			eDirectEnterTest = 1 
		}


		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.optPointedTest = new System.Windows.Forms.RadioButton();
			this.optNoteOnlyTest = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.frmInfo.SuspendLayout();
			this.frmInfo.Controls.Add(this.textBox3);
			this.frmInfo.Controls.Add(this.textBox2);
			this.frmInfo.Controls.Add(this.textBox1);
			this.frmInfo.Controls.Add(this.radioButton1);
			this.frmInfo.Controls.Add(this.optNoteOnlyTest);
			this.frmInfo.Controls.Add(this.optPointedTest);
			this.frmInfo.Name = "frmInfo";
			this.frmInfo.Size = new System.Drawing.Size(416, 272);
			this.frmInfo.Text = "Angaben zum Prüfungstyp";
			// 
			// optPointedTest
			// 
			this.optPointedTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.optPointedTest.Location = new System.Drawing.Point(16, 104);
			this.optPointedTest.Name = "optPointedTest";
			this.optPointedTest.Size = new System.Drawing.Size(376, 24);
			this.optPointedTest.TabIndex = 1;
			this.optPointedTest.Text = "Punktebewertung (je mehr Punkte, desto bessere Note)";
			// 
			// optNoteOnlyTest
			// 
			this.optNoteOnlyTest.Checked = true;
			this.optNoteOnlyTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.optNoteOnlyTest.Location = new System.Drawing.Point(16, 24);
			this.optNoteOnlyTest.Name = "optNoteOnlyTest";
			this.optNoteOnlyTest.Size = new System.Drawing.Size(224, 24);
			this.optNoteOnlyTest.TabIndex = 0;
			this.optNoteOnlyTest.TabStop = true;
			this.optNoteOnlyTest.Text = "Direkte Eingabe von Noten";
			// 
			// radioButton1
			// 
			this.radioButton1.Enabled = false;
			this.radioButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButton1.Location = new System.Drawing.Point(16, 192);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(360, 24);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.Text = "Fehlerbewertung (je weniger Fehler, desto bessere Note)";
			this.radioButton1.Visible = false;
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(32, 128);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(328, 59);
			this.textBox1.TabIndex = 3;
			this.textBox1.TabStop = false;
			this.textBox1.Text = "Die Note wird automatisch aufgrund der jeweiligen Punktezahl, dem \r\nNotenschlüss" +
				"el und den Angaben zu jeder Aufgabe ermittelt. \r\nDer Notenschlüssel kann interak" +
				"tiv verändert werden.";
			// 
			// textBox2
			// 
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox2.Enabled = false;
			this.textBox2.Location = new System.Drawing.Point(32, 216);
			this.textBox2.Multiline = true;
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(328, 40);
			this.textBox2.TabIndex = 4;
			this.textBox2.TabStop = false;
			this.textBox2.Text = "Die Note wird automatisch aufgrund der jeweiligen Punktezahl, dem \r\nNotenschlüss" +
				"el und den Angaben zu jeder Aufgabe ermittelt. \r\nDer Notenschlüssel kann interak" +
				"tiv verändert werden.";
			this.textBox2.Visible = false;
			// 
			// textBox3
			// 
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox3.Location = new System.Drawing.Point(32, 48);
			this.textBox3.Multiline = true;
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(352, 40);
			this.textBox3.TabIndex = 5;
			this.textBox3.TabStop = false;
			this.textBox3.Text = "Die Note kann direkt eingegeben werden.\r\nz.B. für \"schnellen\" Nachtrag von bisher nicht erfassten Prüfungen\r\noder für mündliche Noten ";
			// 
			// ctlAddTest_selectTestType
			// 
			this.Name = "ctlAddTest_selectTestType";
			this.Size = new System.Drawing.Size(464, 312);
			this.Load += new System.EventHandler(this.ctlAddTest_selectTestType_Load);
			this.frmInfo.ResumeLayout(false);

		}
		#endregion

		private void ctlAddTest_selectTestType_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
