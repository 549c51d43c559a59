namespace CSharpDemo
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseFile();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.axPBAV1 = new AxHBPlayCtrlLib.AxPBAV();
            this.Open = new System.Windows.Forms.Button();
            this.Play = new System.Windows.Forms.Button();
            this.AVClose = new System.Windows.Forms.Button();
            this.PlayBack = new System.Windows.Forms.Button();
            this.Pause = new System.Windows.Forms.Button();
            this.Stop = new System.Windows.Forms.Button();
            this.OneByOne = new System.Windows.Forms.Button();
            this.OneByOneBack = new System.Windows.Forms.Button();
            this.Slow = new System.Windows.Forms.Button();
            this.Fast = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.axPBAV1)).BeginInit();
            this.SuspendLayout();
            // 
            // axPBAV1
            // 
            this.axPBAV1.Enabled = true;
            this.axPBAV1.Location = new System.Drawing.Point(-1, -1);
            this.axPBAV1.Name = "axPBAV1";
            this.axPBAV1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axPBAV1.OcxState")));
            this.axPBAV1.Size = new System.Drawing.Size(544, 436);
            this.axPBAV1.TabIndex = 0;
            this.axPBAV1.FileEnd += new System.EventHandler(this.axPBAV1_FileEnd);
            this.axPBAV1.RButtonDown += new AxHBPlayCtrlLib._IPBAVEvents_RButtonDownEventHandler(this.axPBAV1_RButtonDown);
            this.axPBAV1.LButtonDown += new AxHBPlayCtrlLib._IPBAVEvents_LButtonDownEventHandler(this.axPBAV1_LButtonDown);
            this.axPBAV1.IndexEnd += new System.EventHandler(this.axPBAV1_IndexEnd);
            // 
            // Open
            // 
            this.Open.Location = new System.Drawing.Point(6, 484);
            this.Open.Name = "Open";
            this.Open.Size = new System.Drawing.Size(89, 27);
            this.Open.TabIndex = 1;
            this.Open.Text = "Open";
            this.Open.UseVisualStyleBackColor = true;
            this.Open.Click += new System.EventHandler(this.Open_Click);
            // 
            // Play
            // 
            this.Play.Location = new System.Drawing.Point(116, 484);
            this.Play.Name = "Play";
            this.Play.Size = new System.Drawing.Size(89, 27);
            this.Play.TabIndex = 2;
            this.Play.Text = "Play";
            this.Play.UseVisualStyleBackColor = true;
            this.Play.Click += new System.EventHandler(this.Play_Click);
            // 
            // AVClose
            // 
            this.AVClose.Location = new System.Drawing.Point(6, 519);
            this.AVClose.Name = "AVClose";
            this.AVClose.Size = new System.Drawing.Size(89, 27);
            this.AVClose.TabIndex = 3;
            this.AVClose.Text = "Close";
            this.AVClose.UseVisualStyleBackColor = true;
            this.AVClose.Click += new System.EventHandler(this.Close_Click);
            // 
            // PlayBack
            // 
            this.PlayBack.Location = new System.Drawing.Point(116, 519);
            this.PlayBack.Name = "PlayBack";
            this.PlayBack.Size = new System.Drawing.Size(89, 27);
            this.PlayBack.TabIndex = 4;
            this.PlayBack.Text = "PlayBack";
            this.PlayBack.UseVisualStyleBackColor = true;
            this.PlayBack.Click += new System.EventHandler(this.PlayBack_Click);
            // 
            // Pause
            // 
            this.Pause.Location = new System.Drawing.Point(226, 484);
            this.Pause.Name = "Pause";
            this.Pause.Size = new System.Drawing.Size(89, 27);
            this.Pause.TabIndex = 5;
            this.Pause.Text = "Pause";
            this.Pause.UseVisualStyleBackColor = true;
            this.Pause.Click += new System.EventHandler(this.Pause_Click);
            // 
            // Stop
            // 
            this.Stop.Location = new System.Drawing.Point(226, 519);
            this.Stop.Name = "Stop";
            this.Stop.Size = new System.Drawing.Size(89, 27);
            this.Stop.TabIndex = 6;
            this.Stop.Text = "Stop";
            this.Stop.UseVisualStyleBackColor = true;
            this.Stop.Click += new System.EventHandler(this.Stop_Click);
            // 
            // OneByOne
            // 
            this.OneByOne.Location = new System.Drawing.Point(336, 484);
            this.OneByOne.Name = "OneByOne";
            this.OneByOne.Size = new System.Drawing.Size(89, 27);
            this.OneByOne.TabIndex = 7;
            this.OneByOne.Text = "OneByOne";
            this.OneByOne.UseVisualStyleBackColor = true;
            this.OneByOne.Click += new System.EventHandler(this.OneByOne_Click);
            // 
            // OneByOneBack
            // 
            this.OneByOneBack.Location = new System.Drawing.Point(336, 519);
            this.OneByOneBack.Name = "OneByOneBack";
            this.OneByOneBack.Size = new System.Drawing.Size(89, 27);
            this.OneByOneBack.TabIndex = 8;
            this.OneByOneBack.Text = "OneByOneBack";
            this.OneByOneBack.UseVisualStyleBackColor = true;
            this.OneByOneBack.Click += new System.EventHandler(this.OneByOneBack_Click);
            // 
            // Slow
            // 
            this.Slow.Location = new System.Drawing.Point(446, 484);
            this.Slow.Name = "Slow";
            this.Slow.Size = new System.Drawing.Size(89, 27);
            this.Slow.TabIndex = 9;
            this.Slow.Text = "Slow";
            this.Slow.UseVisualStyleBackColor = true;
            this.Slow.Click += new System.EventHandler(this.Slow_Click);
            // 
            // Fast
            // 
            this.Fast.Location = new System.Drawing.Point(446, 519);
            this.Fast.Name = "Fast";
            this.Fast.Size = new System.Drawing.Size(89, 27);
            this.Fast.TabIndex = 10;
            this.Fast.Text = "Fast";
            this.Fast.UseVisualStyleBackColor = true;
            this.Fast.Click += new System.EventHandler(this.Fast_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(4, 450);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(534, 20);
            this.progressBar1.TabIndex = 11;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 550);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.Fast);
            this.Controls.Add(this.Slow);
            this.Controls.Add(this.OneByOneBack);
            this.Controls.Add(this.OneByOne);
            this.Controls.Add(this.Stop);
            this.Controls.Add(this.Pause);
            this.Controls.Add(this.PlayBack);
            this.Controls.Add(this.AVClose);
            this.Controls.Add(this.Play);
            this.Controls.Add(this.Open);
            this.Controls.Add(this.axPBAV1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "C#Demo";
            ((System.ComponentModel.ISupportInitialize)(this.axPBAV1)).EndInit();
            this.ResumeLayout(false);
        }

        private AxHBPlayCtrlLib.AxPBAV axPBAV1;
        private System.Windows.Forms.Button Open;
        private System.Windows.Forms.Button Play;
        private System.Windows.Forms.Button AVClose;
        private System.Windows.Forms.Button PlayBack;
        private System.Windows.Forms.Button Pause;
        private System.Windows.Forms.Button Stop;
        private System.Windows.Forms.Button OneByOne;
        private System.Windows.Forms.Button OneByOneBack;
        private System.Windows.Forms.Button Slow;
        private System.Windows.Forms.Button Fast;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
