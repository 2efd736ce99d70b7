namespace AutoGRAPHFieldsProcessing.UI
{
	partial class FieldsProcessingPreview
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// 
			// FieldsProcessingPreview
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "FieldsProcessingPreview";
			this.Size = new System.Drawing.Size(200, 100);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
