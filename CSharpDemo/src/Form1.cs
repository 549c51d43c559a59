/*
 * Wraps an ActiveX video player control in a window with transport buttons and a progress bar.
 * Open picks a file through a dialog, closes any current file, then opens and plays the new one,
 * while the other buttons pass straight to the control. A 100 ms timer shows the play position as
 * a percentage, but only while m_bStart is set.
 */
using System;
using System.Windows.Forms;
using AxHBPlayCtrlLib;
using System.Timers;
using System.Runtime.InteropServices;

namespace CSharpDemo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// True only between a successful OpenFile and the next CloseFile, including the one run on
        /// dispose; timer ticks read the position only while it holds.
        /// </summary>
        private bool m_bStart;

        private System.Timers.Timer m_timer;

        public Form1()
        {
            InitializeComponent();
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            m_bStart = false;

            m_timer = new System.Timers.Timer(100);  
            m_timer.Elapsed += new ElapsedEventHandler(TimeOut); 
            m_timer.AutoReset = true; 
            // TimeOut sets the progress bar, so it runs on the window's thread.
            m_timer.SynchronizingObject = this;
            // The timer runs from construction onward, even with no file open, so each tick relies
            // on m_bStart to decide whether to do anything.
            m_timer.Enabled = true; 
        }

        private void CloseFile()
        {
            try
            {
                // Cleared before the control call, so polling stops even if closing throws.
                m_bStart = false;
                axPBAV1.CloseFile();
                progressBar1.Value = 0;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        private void OpenFile(string file)
        {
            try
            {
                axPBAV1.SetDisplayScale(0);
                axPBAV1.OpenFile(file);
                axPBAV1.Play();
                progressBar1.Value = 0;
                // Reached only if open and play both succeed; a COMException leaves the flag false
                // and the bar unchanged.
                m_bStart = true;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        private void Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "H.264 Files (*.264, *.mov, *.mp4)|*.264; *.mov; *.mp4|All Files (*.*)|*.*||";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Closing first stops polling of the old file and resets the bar; a failure there
                // is only reported, and the new file still opens.
                CloseFile();
                string file = openFileDialog.FileName;
                OpenFile(file);
            }
            openFileDialog.Dispose();
        }

        private void Close_Click(object sender, EventArgs e)
        {
            CloseFile();
        }

        private void Play_Click(object sender, EventArgs e)
        {
            axPBAV1.Play();
        }

        private void PlayBack_Click(object sender, EventArgs e)
        {
            axPBAV1.PlayBack();
        }

        private void Pause_Click(object sender, EventArgs e)
        {
            axPBAV1.Pause();
        }

        private void Stop_Click(object sender, EventArgs e)
        {
            axPBAV1.Stop();
            progressBar1.Value = 0;
        }

        private void OneByOne_Click(object sender, EventArgs e)
        {
            axPBAV1.OneByOne();
        }

        private void OneByOneBack_Click(object sender, EventArgs e)
        {
            axPBAV1.OneByOneBack();
        }

        private void Slow_Click(object sender, EventArgs e)
        {
            axPBAV1.Slow();
        }

        private void Fast_Click(object sender, EventArgs e)
        {
            axPBAV1.Fast();
        }

        /// <summary>
        /// CloseFile right after sets the bar back to 0 and stops polling.
        /// </summary>
        private void axPBAV1_FileEnd(object sender, EventArgs e)
        {
            progressBar1.Value = 100;
            CloseFile();
        }

        private void axPBAV1_LButtonDown(object sender, AxHBPlayCtrlLib._IPBAVEvents_LButtonDownEvent e)
        {

        }

        private void axPBAV1_RButtonDown(object sender, AxHBPlayCtrlLib._IPBAVEvents_RButtonDownEvent e)
        {

        }

        private void axPBAV1_IndexEnd(object sender, EventArgs e)
        {

        }

        public void TimeOut(object source, ElapsedEventArgs e)
        {
            float pos;
            if (m_bStart)
            {
                axPBAV1.GetPlayPos(out pos);
                // The position is scaled as a fraction, so 0.257 becomes 25.7, truncated to 25;
                // results of 0 or less, or above 100, are skipped and the bar keeps its last
                // value.
                pos *= 100;
                int time = (int)pos;
                if (time > 0 && time <= 100)
                {
                    progressBar1.Value = time;
                }
            }
        }
    }
}
