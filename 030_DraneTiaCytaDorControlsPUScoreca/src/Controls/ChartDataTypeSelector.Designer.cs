namespace DraneTia.CytaDor.Controls.PUScorecard.Controls
{
	partial class ChartDataTypeSelector
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			label = new System.Windows.Forms.Label();
			KpiButton = new System.Windows.Forms.RadioButton();
			ActualButton = new System.Windows.Forms.RadioButton();
			SuspendLayout();
			// 
			// label
			// 
			label.AutoSize = true;
			label.Dock = System.Windows.Forms.DockStyle.Left;
			label.Location = new System.Drawing.Point(0, 0);
			label.Name = "label";
			label.Padding = new System.Windows.Forms.Padding(15, 5, 8, 0);
			label.Size = new System.Drawing.Size(71, 18);
			label.TabIndex = 0;
			label.Text = "Waarde:";
			// 
			// KpiButton
			// 
			KpiButton.AutoSize = true;
			KpiButton.Dock = System.Windows.Forms.DockStyle.Left;
			KpiButton.Location = new System.Drawing.Point(71, 0);
			KpiButton.Name = "KpiButton";
			KpiButton.Size = new System.Drawing.Size(40, 23);
			KpiButton.TabIndex = 1;
			KpiButton.TabStop = true;
			KpiButton.Text = "Kpi";
			KpiButton.UseVisualStyleBackColor = true;
			// 
			// ActualButton
			// 
			ActualButton.AutoSize = true;
			ActualButton.Dock = System.Windows.Forms.DockStyle.Left;
			ActualButton.Location = new System.Drawing.Point(111, 0);
			ActualButton.Name = "ActualButton";
			ActualButton.Size = new System.Drawing.Size(113, 23);
			ActualButton.TabIndex = 2;
			ActualButton.TabStop = true;
			ActualButton.Text = "Werkelijke waarde";
			ActualButton.UseVisualStyleBackColor = true;
			// 
			// ChartDataTypeSelector
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			AutoSize = true;
			Controls.Add(ActualButton);
			Controls.Add(KpiButton);
			Controls.Add(label);
			MaximumSize = new System.Drawing.Size(0, 23);
			Name = "ChartDataTypeSelector";
			Size = new System.Drawing.Size(224, 23);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label;
		private System.Windows.Forms.RadioButton KpiButton;
		private System.Windows.Forms.RadioButton ActualButton;
	}
}
