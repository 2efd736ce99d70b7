/*
 * Wraps the list of scheduled tasks; the constructor starts it empty, and the setter can replace
 * it outright.
 */
using System.Collections.Generic;

namespace LorneDor
{
	public class SheduledTasksList
	{
		private List<SheduleTask> tasksList;

		public List<SheduleTask> TasksList
		{
			get
			{
				return this.tasksList;
			}
			set
			{
                this.tasksList = value;
			}
		}

		public SheduledTasksList()
		{
			this.TasksList = new List<SheduleTask>();
		}
	}
}
