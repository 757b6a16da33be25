/*
 * A 520×28 centred tool window with no control box, filled by one bar whose Step of 1 makes each
 * PerformStep add one.
 */
using System;
using System.Windows.Forms;

namespace Kernel
{
    /// <summary>
    /// Progress window: callers read Controls[0] as the ProgressBar and set Text.
    /// </summary>
    public class Form_Progress_Bar : Form
    {
        private System.Windows.Forms.ProgressBar Barra_Avanzamento;

        public Form_Progress_Bar()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Barra_Avanzamento = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // Barra_Avanzamento
            // 
            this.Barra_Avanzamento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Barra_Avanzamento.Name = "Barra_Avanzamento";
            this.Barra_Avanzamento.Step = 1;
            // 
            // Form_Progress_Bar
            // 
            this.ClientSize = new System.Drawing.Size(520, 28);
            this.Controls.Add(this.Barra_Avanzamento);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form_Progress_Bar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
