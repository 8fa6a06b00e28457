/*
 * Main window that drives one FireworksDevice and one ExcelFireworks workbook from its buttons and
 * writes every status line to listLog. A show goes from the workbook through comboSheets and
 * btnRead into FireProgram and listRecords, and btnSend then writes that program to the memory
 * cell picked in comboCell. Each handler runs through TryRun, so a thrown exception stops the
 * remaining steps and shows in a message box. WorkBookOpened and FireProgram are the shared state
 * that decides what closing and sending may do.
 */
using System;
using System.Windows.Forms;
using Fireworks.FireKit;

namespace Fireworks
{
    /// <summary>
    /// A főablak: egy vezérlőhöz (FireworksDevice) és egy megnyitott munkafüzethez (ExcelFireworks) köti a
    /// gombokat; minden üzenet a naplóba kerül.
    /// </summary>
    public partial class MainForm : Form
    {
        private FireworksDevice Device = new FireworksDevice();
        private ExcelFireworks WorkBook = new ExcelFireworks();
        /// <summary>
        /// Set only once Open has returned, so CloseWorkBook closes nothing after a failed Open.
        /// </summary>
        private bool WorkBookOpened = false;
        /// <summary>
        /// Null until a sheet has been read; btnRead_Click clears it first, so a failed read leaves
        /// nothing for btnSend_Click to send.
        /// </summary>
        private TFireProgram FireProgram;

        public MainForm()
        {
            InitializeComponent();

            // Adds every TMemoryCell value in declaration order; selecting the first one gives
            // SelectedCell an item to cast from the start.
            foreach (TMemoryCell Cell in Enum.GetValues(typeof(TMemoryCell)))
            {
                comboCell.Items.Add(Cell);
            }
            comboCell.SelectedIndex = 0;

            // Log serves as both the device's communication handler and the workbook's
            // read-failure handler, so their messages share one list.
            Device.OnCommunicatonEvent += new FireworksDevice.FireCommunicationEventHandler(Log);
            Device.OnDownLoadProgress += new FireworksDevice.DownLoadPrgoressEnventHandler(Device_OnDownLoadProgress);
            Device.OnDownloadStart += delegate { Log("Letöltés indul."); };
            Device.OnDownloadEnd += delegate { Log("Letöltés vége."); };
            Device.OnDownloadVerifyStart += delegate { Log("Ellenőrzés indul."); };
            Device.OnDownloadVerifyEnd += delegate { Log("Ellenőrzés vége."); };
            WorkBook.OnWorkSheetReadFail += new ExcelFireworks.WorkSheetReaderFailStatusSender(Log);
        }

        private void Log(string Message)
        {
            listLog.Items.Add(Message);
            // Scrolling to the last item keeps the newest message in view, and Refresh repaints
            // the list before the calling handler returns.
            listLog.TopIndex = listLog.Items.Count - 1;
            listLog.Refresh();
        }

        /// <summary>
        /// Elvégzi a feladatot; a hibát úgy mutatja, ahogy a program többi része.
        /// </summary>
        private void TryRun(Action Work)
        {
            // Any exception ends Work at the throwing step, so later steps such as the success Log
            // are skipped and only the message box shows.
            try
            {
                Work();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hoppá!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private TMemoryCell SelectedCell
        {
            get { return (TMemoryCell)comboCell.SelectedItem; }
        }

        private void Device_OnDownLoadProgress(object sender, DownloadEventArg e)
        {
            // Maximum is set before Value because a ProgressBar rejects a Value above its Maximum;
            // MaxLenght 200 with Current 150 fills three quarters.
            progressDownload.Maximum = e.MaxLenght;
            progressDownload.Value = e.Current;
            progressDownload.Refresh();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            TryRun(() => Device.Connect());
        }

        private void btnSample_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog returns before any workbook is built.
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            TryRun(() =>
            {
                // A separate ExcelFireworks is used, so the workbook opened through btnOpen stays
                // as it is.
                ExcelFireworks Sample = new ExcelFireworks();
                Sample.Create();
                Sample.SampleWorkSheetHeader();
                Sample.Save(saveFileDialog.FileName);
                Log("Minta munkafüzet mentve: " + saveFileDialog.FileName);
            });
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            TryRun(() =>
            {
                // The earlier workbook is closed and the sheet list emptied first, so a failed
                // Open leaves no stale sheet names.
                CloseWorkBook();
                comboSheets.Items.Clear();
                WorkBook.Open(openFileDialog.FileName);
                // Set straight after Open, so a failure in the following steps still lets
                // CloseWorkBook release the workbook.
                WorkBookOpened = true;
                comboSheets.Items.AddRange(WorkBook.GetWorkSheetName().ToArray());
                comboSheets.SelectedIndex = 0;
                Log("Munkafüzet megnyitva: " + openFileDialog.FileName);
            });
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            TryRun(() =>
            {
                FireProgram = null;
                listRecords.Items.Clear();

                TFireProgram Program = new TFireProgram();
                Program.Name = (string)comboSheets.SelectedItem;
                Program.Records = WorkBook.ReadWorksheet(Program.Name);
                // Assigned only after ReadWorksheet returns, so FireProgram never holds a
                // half-read program.
                FireProgram = Program;

                foreach (TFireRecord Record in FireProgram.Records)
                {
                    listRecords.Items.Add(new ListViewItem(new string[] { Record.Index.ToString(),
                        FireworkTool.FireTimeToString(Record.ConvertedTime), Record.GroupName.ToString(), Record.Channel.ToString() }));
                }
                Log(string.Format("Műsor betöltve: {0}, {1} rekord.", FireProgram.Name, FireProgram.Records.Count));
            });
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            TryRun(() =>
            {
                if (FireProgram == null)
                {
                    throw new Exception("Nincs betöltött műsor.");
                }
                Device.SendProgram(FireProgram, SelectedCell);
                Log("A műsor a memória cellába került: " + SelectedCell);
            });
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            TryRun(() =>
            {
                MemoryCellInfo Info = Device.GetMemoryInfo(SelectedCell);
                Log(string.Format("Memória cella {0}: név: {1}, programozás alatt: {2}, rekordok: {3}, állapot: {4}, érvényesség: {5}",
                    Info.MemoryCellID, Info.ProgramName, Info.InProgMode, Info.RecordLenght, Info.MemoryCellState, Info.IsValid));
            });
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            TryRun(() =>
            {
                Device.DeleteProgram(SelectedCell);
                Log("Memória cella törölve: " + SelectedCell);
            });
        }

        private void btnSyncTime_Click(object sender, EventArgs e)
        {
            TryRun(() => Device.SyncDateTime());
        }

        private void btnGetTime_Click(object sender, EventArgs e)
        {
            TryRun(() => Log("A gép ideje: " + Device.GetDateTime()));
        }

        private void btnPassword_Click(object sender, EventArgs e)
        {
            TryRun(() =>
            {
                bool PasswordEnabled;
                string Password;
                // The current settings are read first to prefill the dialog; SetPassword runs only
                // when the dialog closes with OK.
                Device.ReadPassword(out PasswordEnabled, out Password);

                using (SetPasswordDialog Dialog = new SetPasswordDialog(PasswordEnabled, Password))
                {
                    if (Dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        Device.SetPassword(Dialog.PasswordEnabled, Dialog.Password);
                    }
                }
            });
        }

        private void CloseWorkBook()
        {
            if (WorkBookOpened)
            {
                // The flag is cleared before Close, so a Close that throws is not tried again when
                // the form closes.
                WorkBookOpened = false;
                WorkBook.Close();
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs through TryRun, so an exception from Close is shown in a message box.
            TryRun(CloseWorkBook);
        }
    }
}
