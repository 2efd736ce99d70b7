/*
 * Shows the backup copies of the current scheme in a list and restores the one the user picks.
 * LoadFiles collects the backup paths from the scheme's backup folder, and the constructor wraps
 * each path in a SchemeBackupItem bound to the list. A click on Ok, a double-click on an item or
 * Return in the list all lead to Ok, which asks for confirmation. It then loads the backup through
 * SchemeBackup and replaces the stored scheme with it through AppStartup.SchemeStorage. The form
 * closes with DialogResult.OK only when that save succeeds, and Escape closes it without
 * restoring.
 */
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemeStorage.Classes;
using AutoGRAPHShell.SchemeStorage.Structs;
using AutoGRAPHShell.UI.SchemeRecovery;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AutoGRAPHShell.UI.SchemeRecovery
{
    //Форма для восстановления схем
    public class SchemeRecoveryForm : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btOk;
        private DevExpress.XtraEditors.ListBoxControl lbBackups;
        /// <summary>
        /// These three public texts are the confirmation prompt, its caption and the load-failure
        /// message shown by Ok.
        /// </summary>
        [Translatable] public string LoadQuestion = "Схема будет заменена, продолжить?";
        [Translatable] public string LoadWarning = "Предупреждение";
        [Translatable] public string LoadError = "Не удалось загрузить резервную копию схемы";

        readonly private BindingList<SchemeBackupItem> lbList = new BindingList<SchemeBackupItem>();

        /// <summary>
        /// Passing true makes any code call to this parameterless constructor a compile error, so
        /// callers must supply the file list.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public SchemeRecoveryForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Items keep the order of files, so a list from LoadFiles appears newest name first.
        /// </summary>
        public SchemeRecoveryForm(string[] files)
        {
            LoadQuestion = "Схема будет заменена, продолжить?";
            LoadWarning = "Предупреждение";
            LoadError = "Не удалось загрузить резервную копию схемы";

            lbList = new BindingList<SchemeBackupItem>();
            InitializeComponent();
            foreach (string file in files)
            {
                string filename = file;
                lbList.Add(new SchemeBackupItem(filename));
            }

            lbBackups.DataSource = lbList;
        }

        /// <summary>
        /// Загружает список файлов резервных копий для текущей схемы
        /// </summary>
        /// <returns>Массив имен файлов</returns>
        public static string[] LoadFiles()
        {
            // The folder name is the scheme GUID string for new-format schemes and the scheme name
            // otherwise.
            string backupFolder = System.IO.Path.Combine(GlobalSettings.backupsFolder, 
                AppStartup.AppSettings.CurrentScheme.NewFormat ? AppStartup.AppSettings.CurrentScheme.GUID.ToString() : AppStartup.AppSettings.CurrentScheme.Name);

            if (!System.IO.Directory.Exists(backupFolder))
            {
                // Если папка не существует, то возвращаем пустой массив
                return new string[0];
            }

            // Union drops any path found by both patterns, and sorting is by file name without
            // extension, descending. Any exception while listing yields an empty array, as a
            // missing folder does.
            try
            {
                // Загружаем файлы
                return System.IO.Directory.GetFiles(backupFolder, "*" + SchemeBackup.ZippedBackupExtension)
                    .Union(System.IO.Directory.GetFiles(backupFolder, "*" + SchemeBackup.BackupExtension)).OrderByDescending(System.IO.Path.GetFileNameWithoutExtension).ToArray();
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        // Вызывается по нажатию кнопки "Ок"
        private void BtOk_Click(object sender, EventArgs e)
        {
            // Выполняем обработку
            Ok();
        }

        // Вызывается по двойному нажатию мышью по элементу списка резервных копий
        private void LbBackups_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // IndexFromPoint returns -1 when no item lies under the pointer, so double-clicking
            // empty space does nothing.
            if (lbBackups.IndexFromPoint(e.Location) != -1)
            {
                // Если клик пришелся на элемент, то выполняем обработку
                Ok();
            }
        }

        // Выполняет необходимые действия по нажатию кнопки "Ок" или двойному нажатию мышью по элементу списка резервных копий
        private void Ok()
        {
            // Получаем выделенный элемент
            SchemeBackupItem item = lbBackups.SelectedItem as SchemeBackupItem;

            // Если ни одного элемента не выбрано, выходим
            if (item == null)
            {
                return;
            }

            // Запрашиваем подтверждение на загрузку
            if (XtraMessageBox.Show(this, LoadQuestion, LoadWarning, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                // Если загрузка отклонена, выходим
                return;
            }

            // The scheme name is read before the load and is used only in the log call.
            string oldSchemeName = AppStartup.AppSettings.CurrentScheme.Name;

            // Пытаемся загрузить файл резервной копии или ее архив
            string file = SchemeBackup.GetBackupFilePath(AppStartup.AppSettings.CurrentScheme.GUID, item.File);
            GlobalSettings.LogInfo("Не удалось загрузить резервную копию схемы {0} ({1})", oldSchemeName, AppStartup.AppSettings.CurrentScheme.GUID.ToString());

            // Фактическая загрузка
            SchemeOpeningResult backupData = SchemeBackup.Load(file);

            // A null result from SchemeBackup.Load means the backup could not be read, and nothing
            // in storage has been changed yet.
            if (backupData == null)
            {
                // Если не загружено - показываем сообщение и выходим
                XtraMessageBox.Show(this, LoadError);
                return;
            }

            // Заменяем текущую схему резервной копией
            ISchemeStorage iSchemeStorage = AppStartup.SchemeStorage;
            // The stored entry with the backup's GUID is removed before Save writes the backup
            // under that same GUID. If Save then fails, the error is shown and the form stays
            // open.
            iSchemeStorage.Remove(backupData.SchemeStore.GUID);

            // Сохраняем
            if (!iSchemeStorage.Save(backupData.SchemeStore.GUID, backupData))
            {
                // Если не сохранено - выходим
                XtraMessageBox.Show(this, LoadError);
                return;
            }

            // Закрываем окно
            DialogResult = System.Windows.Forms.DialogResult.OK;
            // DialogResult is set before Close so the caller sees OK only after a successful save.
            Close();
        }

        // Вызывается при нажатии клавиши по списку резервных копий
        private void LbBackups_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Если не "Ок", то выходим
            if (e.KeyCode != System.Windows.Forms.Keys.Return)
            {
                // Escape closes the form and other keys pass through unhandled, leaving normal
                // list navigation intact.
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    e.Handled = true;
                    Close();
                }
                return;
            }

            // Marking Return as handled stops it from reaching other key handlers before Ok runs.
            e.Handled = true;

            // Выполняем обработку клавиши "Ок"
            Ok();
        }

        // Вызывается при нажатии клавиши на кнопке "Ок"
        private void SchemeRecoveryForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Если не "Escape", то выходим
            if (e.KeyCode != System.Windows.Forms.Keys.Escape)
            {
                // This handler is wired to the Ok button's KeyDown, so Escape also closes the form
                // while the button has focus.
                return;
            }

            // Предотвращаем поднимание ивентов выше
            e.Handled = true;

            // Закрываем окно
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btOk = new DevExpress.XtraEditors.SimpleButton();
            this.lbBackups = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.lbBackups)).BeginInit();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btOk.Location = new System.Drawing.Point(0, 221);
            this.btOk.Name = "";
            this.btOk.Size = new System.Drawing.Size(194, 23);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "";
            this.btOk.Click += new System.EventHandler(this.BtOk_Click);
            this.btOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SchemeRecoveryForm_KeyDown);
            // 
            // lbBackups
            // 
            this.lbBackups.DisplayMember = "";
            this.lbBackups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbBackups.Location = new System.Drawing.Point(0, 0);
            this.lbBackups.Margin = new System.Windows.Forms.Padding(0);
            this.lbBackups.Name = "";
            this.lbBackups.Size = new System.Drawing.Size(194, 221);
            this.lbBackups.TabIndex = 1;
            this.lbBackups.ValueMember = "";
            this.lbBackups.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LbBackups_KeyDown);
            this.lbBackups.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LbBackups_MouseDoubleClick);
            // 
            // SchemeRecoveryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 244);
            this.Controls.Add(this.lbBackups);
            this.Controls.Add(this.btOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.lbBackups)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Pairs a backup file path with its creation time as display text.
    /// </summary>
    public class SchemeBackupItem
    {
        string date;
        string file;

        public string Date { get => date; set => date = value; }
        public string File { get => file; set => file = value; }

        public SchemeBackupItem(string file)
        {
            this.File = file;
            // In this format, "/" is replaced by the current culture's date separator, and HH
            // gives a 24-hour clock.
            this.Date = SchemeBackup.GetFileCreatingTime(file).ToString("dd/MM/yyyy HH:mm");
        }
    }
}
