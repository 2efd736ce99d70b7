using System;
using System.Linq;

namespace LorneDor.UI
{
    public partial class SheduledTasksForm
    {
        private void btn_Add_Click(object sender, EventArgs e)
        {
            AddSheduledTaskForm form = new AddSheduledTaskForm(tasksList, null, -1, Shell);

            Shell.TranslateForm(form);
            form.ShowDialog();

            gc_Tasks.DataSource = tasksList.TasksList.OfType<SheduleTask>();
        }
    }
}
