using AGInterfaces.UI;

namespace AutoGRAPHCharts.UI
{
    /// <summary>
    /// Layout of the technical options sheet: the two checks docked one under the other, the
    /// settings events wired to the handlers.
    /// </summary>
    public partial class ChartsTechModIndOptSheet
    {
        private void InitializeComponent()
        {
            axisYFromZeroCheck = new DevExpress.XtraEditors.CheckEdit();

            aggregatePointsCheck = new DevExpress.XtraEditors.CheckEdit();

            ((System.ComponentModel.ISupportInitialize)( axisYFromZeroCheck.Properties )).BeginInit();

            ((System.ComponentModel.ISupportInitialize)( aggregatePointsCheck.Properties )).BeginInit();

            SuspendLayout();

            axisYFromZeroCheck.Dock = System.Windows.Forms.DockStyle.Top;

            axisYFromZeroCheck.Location = new System.Drawing.Point( 0, 0 );

            axisYFromZeroCheck.Name = "axisYFromZeroCheck";

            axisYFromZeroCheck.Properties.Caption = "Y axes from zero";

            axisYFromZeroCheck.Size = new System.Drawing.Size( 351, 19 );

            axisYFromZeroCheck.TabIndex = 0;

            aggregatePointsCheck.Dock = System.Windows.Forms.DockStyle.Top;

            aggregatePointsCheck.Location = new System.Drawing.Point( 0, 19 );

            aggregatePointsCheck.Name = "aggregatePointsCheck";

            aggregatePointsCheck.Properties.Caption = "Aggregate points";

            aggregatePointsCheck.Size = new System.Drawing.Size( 351, 19 );

            aggregatePointsCheck.TabIndex = 1;

            AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );

            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            Controls.Add( aggregatePointsCheck );

            Controls.Add( axisYFromZeroCheck );

            Name = "ChartsTechModIndOptSheet";

            Size = new System.Drawing.Size( 351, 264 );

            Text = "Technical";

            SetControlSettings += new ControlSettingsEventHandler( OnSetControlSettings );

            GetControlSettings += new ControlSettingsEventHandler( OnGetControlSettings );

            ((System.ComponentModel.ISupportInitialize)( axisYFromZeroCheck.Properties )).EndInit();

            ((System.ComponentModel.ISupportInitialize)( aggregatePointsCheck.Properties )).EndInit();

            ResumeLayout( false );
        }
    }
}
