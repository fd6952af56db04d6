namespace NewPCLink.USER
{
    partial class U_basic_profile
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lb_name = new System.Windows.Forms.Label();
            this.lb_birthday = new System.Windows.Forms.Label();
            this.lb_Gender = new System.Windows.Forms.Label();
            this.lb_Height = new System.Windows.Forms.Label();
            this.lb_Weight = new System.Windows.Forms.Label();
            this.lb_title = new System.Windows.Forms.Label();
            this.pb_Calendar = new System.Windows.Forms.PictureBox();
            this.pb_Note = new System.Windows.Forms.PictureBox();
            this.mtb_Birthday = new NewPCLink.General.MaskedDateTextBox();
            this.uC_cbWeight = new NewPCLink.General.UC_Combobox2();
            this.uC_cbHeight = new NewPCLink.General.UC_Combobox2();
            this.uC_tbWeight = new NewPCLink.General.UC_MultipleTexbox();
            this.uC_tbHeight = new NewPCLink.General.UC_MultipleTexbox();
            this.uC_tbBirthday = new NewPCLink.General.UC_MultipleTexbox();
            this.uC_tbName = new NewPCLink.General.UC_MultipleTexbox();
            this.maskedDateTextBox1 = new NewPCLink.General.MaskedDateTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Calendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Note)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_name
            // 
            this.lb_name.BackColor = System.Drawing.Color.Transparent;
            this.lb_name.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_name.Location = new System.Drawing.Point(18, 89);
            this.lb_name.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_name.Name = "lb_name";
            this.lb_name.Size = new System.Drawing.Size(120, 49);
            this.lb_name.TabIndex = 2;
            this.lb_name.Text = "label1";
            this.lb_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_birthday
            // 
            this.lb_birthday.BackColor = System.Drawing.Color.Transparent;
            this.lb_birthday.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_birthday.Location = new System.Drawing.Point(18, 156);
            this.lb_birthday.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_birthday.Name = "lb_birthday";
            this.lb_birthday.Size = new System.Drawing.Size(130, 49);
            this.lb_birthday.TabIndex = 2;
            this.lb_birthday.Text = "label1";
            this.lb_birthday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_Gender
            // 
            this.lb_Gender.AutoSize = true;
            this.lb_Gender.BackColor = System.Drawing.Color.Transparent;
            this.lb_Gender.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_Gender.Location = new System.Drawing.Point(18, 357);
            this.lb_Gender.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_Gender.Name = "lb_Gender";
            this.lb_Gender.Size = new System.Drawing.Size(52, 16);
            this.lb_Gender.TabIndex = 2;
            this.lb_Gender.Text = "label1";
            this.lb_Gender.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_Height
            // 
            this.lb_Height.BackColor = System.Drawing.Color.Transparent;
            this.lb_Height.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_Height.Location = new System.Drawing.Point(18, 223);
            this.lb_Height.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_Height.Name = "lb_Height";
            this.lb_Height.Size = new System.Drawing.Size(120, 49);
            this.lb_Height.TabIndex = 2;
            this.lb_Height.Text = "label1";
            this.lb_Height.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_Weight
            // 
            this.lb_Weight.BackColor = System.Drawing.Color.Transparent;
            this.lb_Weight.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_Weight.Location = new System.Drawing.Point(18, 290);
            this.lb_Weight.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_Weight.Name = "lb_Weight";
            this.lb_Weight.Size = new System.Drawing.Size(120, 49);
            this.lb_Weight.TabIndex = 2;
            this.lb_Weight.Text = "label1";
            this.lb_Weight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_title
            // 
            this.lb_title.BackColor = System.Drawing.Color.Transparent;
            this.lb_title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_title.Location = new System.Drawing.Point(0, 5);
            this.lb_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(656, 58);
            this.lb_title.TabIndex = 2;
            this.lb_title.Text = "label1";
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pb_Calendar
            // 
            this.pb_Calendar.BackgroundImage = global::NewPCLink.Properties.Resources.U_calendar;
            this.pb_Calendar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Calendar.Location = new System.Drawing.Point(530, 162);
            this.pb_Calendar.Name = "pb_Calendar";
            this.pb_Calendar.Size = new System.Drawing.Size(41, 37);
            this.pb_Calendar.TabIndex = 5;
            this.pb_Calendar.TabStop = false;
            this.pb_Calendar.Click += new System.EventHandler(this.pb_Calendar_Click);
            // 
            // pb_Note
            // 
            this.pb_Note.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Note.Location = new System.Drawing.Point(530, 89);
            this.pb_Note.Name = "pb_Note";
            this.pb_Note.Size = new System.Drawing.Size(35, 40);
            this.pb_Note.TabIndex = 6;
            this.pb_Note.TabStop = false;
            this.pb_Note.Click += new System.EventHandler(this.pb_Note_Click);
            // 
            // mtb_Birthday
            // 
            this.mtb_Birthday.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mtb_Birthday.Culture = new System.Globalization.CultureInfo("en");
            this.mtb_Birthday.DateValue = null;
            this.mtb_Birthday.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mtb_Birthday.Location = new System.Drawing.Point(148, 170);
            this.mtb_Birthday.Mask = "00/00/0000";
            this.mtb_Birthday.Name = "mtb_Birthday";
            this.mtb_Birthday.Size = new System.Drawing.Size(100, 15);
            this.mtb_Birthday.SkipLiterals = false;
            this.mtb_Birthday.TabIndex = 7;
            this.mtb_Birthday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtb_Birthday.ValidatingType = typeof(System.DateTime);
            // 
            // uC_cbWeight
            // 
            this.uC_cbWeight.BackColor = System.Drawing.Color.Transparent;
            this.uC_cbWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uC_cbWeight.Location = new System.Drawing.Point(520, 290);
            this.uC_cbWeight.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.uC_cbWeight.Name = "uC_cbWeight";
            this.uC_cbWeight.Size = new System.Drawing.Size(119, 49);
            this.uC_cbWeight.TabIndex = 4;
            // 
            // uC_cbHeight
            // 
            this.uC_cbHeight.BackColor = System.Drawing.Color.Transparent;
            this.uC_cbHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.uC_cbHeight.Location = new System.Drawing.Point(520, 223);
            this.uC_cbHeight.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.uC_cbHeight.Name = "uC_cbHeight";
            this.uC_cbHeight.Size = new System.Drawing.Size(119, 49);
            this.uC_cbHeight.TabIndex = 4;
            // 
            // uC_tbWeight
            // 
            this.uC_tbWeight.BackColor = System.Drawing.Color.White;
            this.uC_tbWeight.Font = new System.Drawing.Font("Helvetica LT Std", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_tbWeight.Location = new System.Drawing.Point(142, 290);
            this.uC_tbWeight.Margin = new System.Windows.Forms.Padding(2);
            this.uC_tbWeight.Name = "uC_tbWeight";
            this.uC_tbWeight.Size = new System.Drawing.Size(370, 49);
            this.uC_tbWeight.TabIndex = 3;
            // 
            // uC_tbHeight
            // 
            this.uC_tbHeight.BackColor = System.Drawing.Color.White;
            this.uC_tbHeight.Font = new System.Drawing.Font("Helvetica LT Std", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_tbHeight.Location = new System.Drawing.Point(142, 223);
            this.uC_tbHeight.Margin = new System.Windows.Forms.Padding(2);
            this.uC_tbHeight.Name = "uC_tbHeight";
            this.uC_tbHeight.Size = new System.Drawing.Size(370, 49);
            this.uC_tbHeight.TabIndex = 3;
            // 
            // uC_tbBirthday
            // 
            this.uC_tbBirthday.BackColor = System.Drawing.Color.White;
            this.uC_tbBirthday.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uC_tbBirthday.Font = new System.Drawing.Font("Helvetica LT Std", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_tbBirthday.Location = new System.Drawing.Point(142, 156);
            this.uC_tbBirthday.Margin = new System.Windows.Forms.Padding(2);
            this.uC_tbBirthday.Name = "uC_tbBirthday";
            this.uC_tbBirthday.Size = new System.Drawing.Size(370, 49);
            this.uC_tbBirthday.TabIndex = 3;
            // 
            // uC_tbName
            // 
            this.uC_tbName.Font = new System.Drawing.Font("Helvetica LT Std", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uC_tbName.Location = new System.Drawing.Point(142, 89);
            this.uC_tbName.Margin = new System.Windows.Forms.Padding(2);
            this.uC_tbName.Name = "uC_tbName";
            this.uC_tbName.Size = new System.Drawing.Size(370, 49);
            this.uC_tbName.TabIndex = 3;
            // 
            // maskedDateTextBox1
            // 
            this.maskedDateTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.maskedDateTextBox1.Culture = new System.Globalization.CultureInfo("en");
            this.maskedDateTextBox1.DateValue = null;
            this.maskedDateTextBox1.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedDateTextBox1.Location = new System.Drawing.Point(279, 175);
            this.maskedDateTextBox1.Mask = "00/00/0000";
            this.maskedDateTextBox1.Name = "maskedDateTextBox1";
            this.maskedDateTextBox1.Size = new System.Drawing.Size(100, 15);
            this.maskedDateTextBox1.SkipLiterals = false;
            this.maskedDateTextBox1.TabIndex = 7;
            this.maskedDateTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maskedDateTextBox1.ValidatingType = typeof(System.DateTime);
            // 
            // U_basic_profile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::NewPCLink.Properties.Resources.U_BasicProfile_frame;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.mtb_Birthday);
            this.Controls.Add(this.pb_Note);
            this.Controls.Add(this.pb_Calendar);
            this.Controls.Add(this.uC_cbWeight);
            this.Controls.Add(this.uC_cbHeight);
            this.Controls.Add(this.uC_tbWeight);
            this.Controls.Add(this.uC_tbHeight);
            this.Controls.Add(this.uC_tbBirthday);
            this.Controls.Add(this.uC_tbName);
            this.Controls.Add(this.lb_Gender);
            this.Controls.Add(this.lb_Weight);
            this.Controls.Add(this.lb_birthday);
            this.Controls.Add(this.lb_Height);
            this.Controls.Add(this.lb_name);
            this.Controls.Add(this.lb_title);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "U_basic_profile";
            this.Size = new System.Drawing.Size(656, 431);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Calendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Note)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lb_name;
        private System.Windows.Forms.Label lb_birthday;
        private System.Windows.Forms.Label lb_Gender;
        private System.Windows.Forms.Label lb_Height;
        private System.Windows.Forms.Label lb_Weight;
        private System.Windows.Forms.Label lb_title;
        private NewPCLink.General.UC_MultipleTexbox uC_tbName;
        private NewPCLink.General.UC_MultipleTexbox uC_tbBirthday;
        private NewPCLink.General.UC_MultipleTexbox uC_tbHeight;
        private NewPCLink.General.UC_MultipleTexbox uC_tbWeight;
        private NewPCLink.General.UC_Combobox2 uC_cbHeight;
        private NewPCLink.General.UC_Combobox2 uC_cbWeight;
        private System.Windows.Forms.PictureBox pb_Calendar;
        private System.Windows.Forms.PictureBox pb_Note;
        private NewPCLink.General.MaskedDateTextBox mtb_Birthday;
        private NewPCLink.General.MaskedDateTextBox maskedDateTextBox1;
    }
}
