/*
 * Drives the main window of a desktop tool that reads version data from a device over a serial
 * port and updates its firmware, camera database and sound files. The update click probes the
 * device, reads its versions and asks for login, then runs UpgradeFirmware on a thread pool
 * thread. Its end callback either stops or chains UpdateDatabase, whose callback re-enables the
 * buttons; sound updates follow the same Begin/End pattern. All device calls go through one
 * service wrapper, and the last version read is kept in a field that UpdateGUIforDatabaseVersion
 * renders. Methods that touch controls marshal themselves to the UI thread, so worker code can
 * call them directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Media;
using System.Diagnostics;
using FentaLix.Services;
using FentaLix.Properties;
using NLog;
using Torvador.Core.Localization;
using Torvador.Core.Logging;
using Version = FentaLix.Services.Version;

namespace FentaLix
{
    public partial class MainForm : Form
    {
        private static readonly Logger Logger = LogManager.GetLogger("FentaLix.MainForm");

        /// <summary>
        /// Single wrapper used for every device call in this form: the dump-mode probe, version
        /// reads, firmware, camera database and sound updates.
        /// </summary>
        private readonly FentaLixServiceWrapper service;
        /// <summary>
        /// Last version info read successfully; UpdateGUIforDatabaseVersion renders it, and a null
        /// value clears the fields. A failed read leaves the earlier value in place.
        /// </summary>
        private Version currentAppVersionInfo;

        public MainForm()
        {
            Logger.Info("Starting MainForm");
            service = new FentaLixServiceWrapper();

            // Controls must exist before the flags are added to pictureBox1 and before any text is
            // localized.
            InitializeComponent();
            DrawLanguageSwitcher();
            // Called directly with null arguments to set the first texts. Because
            // currentAppVersionInfo is still null, the UpdateGUIforDatabaseVersion call inside
            // only clears the version fields.
            ApplyLocalizationResources(null, null);
            // The subscription comes after the first localization pass, so later language changes
            // re-run the same method.
            AddEventHandlers();

            Logger.Info("Done MainForm");
        }

        #region Methods

        #region Public

        /// <summary>
        /// Runs before every device read, so a failed read leaves blank fields rather than stale
        /// ones. The four side-panel labels go back to their bare translated captions, without a
        /// value in brackets.
        /// </summary>
        public void ClearGUIforDatabaseVersion()
        {
            Logger.Info("Starting ClearGUIforDatabaseVersion");

            if (InvokeRequired)
            {
                // Invoke is synchronous, so a worker thread caller only continues once the fields
                // are cleared.
                Invoke(new Action(ClearGUIforDatabaseVersion));
                return;
            }

            txtSerialNumber.Text = string.Empty;
            txtMap.Text = string.Empty;

            txtModule.Text = string.Empty;
            module.Text = TranslationHelper.GetText("FentaLix.MainForm.module");

            txtFirmwareVersion.Text = string.Empty;
            firmware.Text = TranslationHelper.GetText("FentaLix.MainForm.firmware");

            txtDatabaseVersion.Text = string.Empty;
            databaseVersion.Text = TranslationHelper.GetText("FentaLix.MainForm.databaseVersion");

            labelDatabaseVersion.Text = string.Empty;

            dll.Text = TranslationHelper.GetText("FentaLix.MainForm.dll");

            Logger.Info("Done ClearGUIforDatabaseVersion");
        }

        /// <summary>
        /// Synchronous: it blocks the calling thread while the device is queried. It returns the
        /// version info with the map name adjusted, or null after showing the communication error.
        /// Callers treat null as "stop here" and show no message of their own.
        /// </summary>
        public Version ReadDatabaseVersion()
        {
            Logger.Info("Starting ReadDatabaseVersion");

            try
            {
                ClearGUIforDatabaseVersion();
                var versionInfoForDevice = service.ReadDatabaseVersion();
                // The DLL version is read from the local library, not the device, and is stored on
                // the same object so the side panel can show it.
                versionInfoForDevice.DllVersion = CruiceControlService.ReadDllVersion();
                // The field is assigned before the map overrides below. Because it holds the same
                // object, UpdateGUIforDatabaseVersion still sees the adjusted Map.
                currentAppVersionInfo = versionInfoForDevice;

                // The map name is forced from the module or distributor. The checks run in order,
                // so a distributor match overrides the AG value; an AG3 module with the second
                // distributor name ends with Map "CC20".
                if (versionInfoForDevice.ModuleName == ModuleName.AG3)
                    versionInfoForDevice.Map = "AG";

                if (versionInfoForDevice.DistributorName == "whistler")
                    versionInfoForDevice.Map = "CC10";

                if (versionInfoForDevice.DistributorName == "whistler2")
                    versionInfoForDevice.Map = "CC20";

                UpdateGUIforDatabaseVersion();

                return versionInfoForDevice;
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error in ReadDatabaseVersion", ex);
                LogService.LogError(ex.ToString());
                Message(TranslationHelper.GetText("FentaLix.MainForm.ErrorCommunicating"), true);
                // Null signals failure to every caller; the user has already been told through the
                // message box.
                return null;
            }
            finally
            {
                Logger.Info("Done ReadDatabaseVersion");
            }

        }

        /// <summary>
        /// Rebuilds the side-panel captions on each call before appending values. Both a language
        /// change and repeated reads therefore give "caption (value)" exactly once, never "caption
        /// (a) (b)".
        /// </summary>
        public void UpdateGUIforDatabaseVersion()
        {
            Logger.Info("Starting UpdateGUIforDatabaseVersion");

            if (InvokeRequired)
            {
                Invoke(new Action(UpdateGUIforDatabaseVersion));
                return;
            }

            // Captions are reset first because the lines further down append to them with +=.
            databaseVersion.Text = TranslationHelper.GetText("FentaLix.MainForm.databaseVersion");
            firmware.Text = TranslationHelper.GetText("FentaLix.MainForm.firmware");
            dll.Text = TranslationHelper.GetText("FentaLix.MainForm.dll");
            module.Text = TranslationHelper.GetText("FentaLix.MainForm.module");

            // values
            if (currentAppVersionInfo == null)
            {
                txtSerialNumber.Text = string.Empty;
                txtMap.Text = string.Empty;

                txtModule.Text = string.Empty;
                txtFirmwareVersion.Text = string.Empty;
                txtDatabaseVersion.Text = string.Empty;
                labelDatabaseVersion.Text = string.Empty;
                Logger.Info("currentAppVersionInfo is null");
            }
            else
            {
                txtSerialNumber.Text = currentAppVersionInfo.SerialNumber.ToString();
                txtMap.Text = currentAppVersionInfo.Map;

                txtModule.Text = currentAppVersionInfo.ModuleName.ToString();
                txtFirmwareVersion.Text = currentAppVersionInfo.FirmwareVersion.ToString();
                txtDatabaseVersion.Text = currentAppVersionInfo.DatabaseVersion;

                labelDatabaseVersion.Text = currentAppVersionInfo.DatabaseVersionDisplay;

                // The side panel shows each value in brackets after its translated caption, for
                // example "Firmware (2.1)".
                module.Text += " (" + currentAppVersionInfo.ModuleName + ")";
                firmware.Text += " (" + currentAppVersionInfo.FirmwareVersion + ")";
                databaseVersion.Text += " (" + currentAppVersionInfo.DatabaseVersion + ")";
                dll.Text += " (" + currentAppVersionInfo.DllVersion + ")";


                Logger.Info("SerialNumber={0}", currentAppVersionInfo.SerialNumber);
                Logger.Info("Map={0}", currentAppVersionInfo.Map);
                Logger.Info("ModuleName={0}", currentAppVersionInfo.ModuleName);
                Logger.Info("FirmwareVersion={0}", currentAppVersionInfo.FirmwareVersion);
                Logger.Info("DatabaseVersion={0}", currentAppVersionInfo.DatabaseVersion);
            }

            Logger.Info("Done UpdateGUIforDatabaseVersion");
        }

        #endregion

        #region Private

        private void AddEventHandlers()
        {
            // Each language change re-runs ApplyLocalizationResources, which ends by re-rendering
            // the version fields in the new language.
            LanguageSwitcher.LanguageChanged += ApplyLocalizationResources;
        }

        private void ApplyLocalizationResources(object sender, EventArgs eventArgs)
        {
            // Leading spaces push the button text to the right of the image, which the designer
            // aligns to the left edge of these buttons.
            const string tabIndentation = "          ";

            Text = TranslationHelper.GetText("FentaLix.ApplicationTitle");
            lblHeader.Text = TranslationHelper.GetText("FentaLix.MainForm.lblHeader");
            lblHeaderTitle.Text = TranslationHelper.GetText("FentaLix.MainForm.lblHeaderTitle");
            // The resource string is a format pattern; the version text is inserted at its {0}.
            lblVersionCopyright.Text = string.Format(TranslationHelper.GetText("FentaLix.MainForm.lblVersionCopyright"), "v3.5");

            UpdateButton.Text = TranslationHelper.GetText("FentaLix.MainForm.UpdateButton");
            btnWebpage.Text = tabIndentation + TranslationHelper.GetText("FentaLix.MainForm.btnWebpage");
            
            btnSupport.Text = tabIndentation + TranslationHelper.GetText("FentaLix.MainForm.btnSupport");
            
            btnContact.Text = tabIndentation + TranslationHelper.GetText("FentaLix.MainForm.btnContact");
            btnReadFromGPS.Text = tabIndentation + TranslationHelper.GetText("FentaLix.MainForm.btnReadFromGPS");
            lblUpdateSound.Text = TranslationHelper.GetText("FentaLix.MainForm.lblUpdateSound");

            btUpdateOriginalPackage.Text = TranslationHelper.GetText("FentaLix.MainForm.btUpdateOriginalPackage");
            btUpdateDiscretePackage.Text = TranslationHelper.GetText("FentaLix.MainForm.btUpdateDiscretePackage");

            // Rebuilds the version captions, which are translated too and carry the current
            // values.
            UpdateGUIforDatabaseVersion();
        }

        /// <summary>
        /// Play beep sound after a done operation
        /// </summary>
        private void Beep()
        {
            try
            {
                // The same finish sound is used for every beep, whichever sound package the user
                // chose; a missing file or playback error is only logged.
                var player = new System.Media.SoundPlayer(Application.StartupPath + @"\wav\original\GPS_search_finished.wav");
                player.Play();
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Locks the four buttons that start device work, so a second update cannot start while one
        /// runs on a worker thread. EnableForm is its counterpart, called from the end callbacks.
        /// </summary>
        private void DisableForm()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(DisableForm));
                return;
            }

            btUpdateDiscretePackage.Enabled =
                btUpdateOriginalPackage.Enabled =
                UpdateButton.Enabled =
                btnReadFromGPS.Enabled =
                    false;
        }

        /// <summary>
        /// Adds one clickable flag per language from TextProvider on top of the banner image, each
        /// tagged with its lower-case ISO code.
        /// </summary>
        private void DrawLanguageSwitcher()
        {
            Logger.Info("Starting DrawLanguageSwitcher");
            SuspendLayout();

            // establish which languages that will be drawn
            var activeLanguages = new List<Language>();
            activeLanguages.AddRange(TextProvider.GetLanguages());
            // Flags are placed from the right edge leftwards, so reversing keeps the provider's
            // order when read left to right. With languages a, b, c: c goes to x=850, b to 820 and
            // a to 790.
            activeLanguages.Reverse();

            // draw language switcher
            if (activeLanguages.Count > 0)
                for (int index = 0; index < activeLanguages.Count; index++)
                {
                    Language language = activeLanguages[index];

                    var picBox = new PictureBox();
                    ((System.ComponentModel.ISupportInitialize)(picBox)).BeginInit();
                    picBox.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                    picBox.BorderStyle = BorderStyle.FixedSingle;
                    // The flag image is looked up in the resources by the ISO code plus "_flag";
                    // the tag keeps the code for OnLanguageSwitchClicked.
                    picBox.Image = (Bitmap)Resources.ResourceManager.GetObject(language.ISO.ToLower() + "_flag");
                    picBox.Tag = language.ISO.ToLower();
                    picBox.Location = new System.Drawing.Point(850 - (index * 30), 45);
                    picBox.Name = "pbLanguage_" + index;
                    picBox.Size = new System.Drawing.Size(27, 20);
                    picBox.SizeMode = PictureBoxSizeMode.AutoSize;
                    picBox.Cursor = Cursors.Hand;
                    picBox.TabStop = false;

                    // Children of pictureBox1 are drawn over the banner, and the right/top anchor
                    // keeps them near the right edge.
                    pictureBox1.Controls.Add(picBox);
                    picBox.Click += OnLanguageSwitchClicked;
                    ((System.ComponentModel.ISupportInitialize)(picBox)).EndInit();
                }

            ResumeLayout();
            Logger.Info("Done DrawLanguageSwitcher");
        }

        private void EnableForm()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(EnableForm));
                return;
            }

            btUpdateDiscretePackage.Enabled =
                btUpdateOriginalPackage.Enabled =
                UpdateButton.Enabled =
                btnReadFromGPS.Enabled =
                    true;
        }

        /// <summary>
        /// EndInvoke must be called on the same delegate that BeginInvoke ran. Any exception from
        /// UpdateDatabase is rethrown here, on the thread pool thread, and shown as the message.
        /// EnableForm sits in finally, so the buttons come back after the update ends.
        /// </summary>
        private void EndUpdateDatabase(IAsyncResult ar)
        {
            var action = (Action<SubscriptionServiceWrapper>)ar.AsyncState;
            try
            {
                // Ends the call started at 1231; any exception thrown inside UpdateDatabase
                // surfaces here.
                action.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                Message(ex.Message, true);
            }
            finally
            {
                EnableForm();
            }
        }

        private void EndUpdateSound(IAsyncResult ar)
        {
            // The state object is the delegate itself, passed in by the sound button handlers.
            var func = (Func<SoundPackageType, UpdateSoundPackageResult>)ar.AsyncState;
            bool success;
            UpdateSoundPackageResult result;
            try
            {
                // success and result are assigned only on this path; the catch returns, so the
                // code after the try block always sees both set.
                result = func.EndInvoke(ar);
                success = result.IsSuccessful;
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                Message(ex.Message, true);
                return;
            }
            finally
            {
                // Runs before the final message below is shown, so the buttons are already enabled
                // when the result appears.
                EnableForm();
            }

            if (success)
            {
                // Result.Type tells which package was installed, so one callback serves both sound
                // buttons.
                Message(result.Type == SoundPackageType.Original ? TranslationHelper.GetText("FentaLix.MainForm.SoundOriginalDone") : TranslationHelper.GetText("FentaLix.MainForm.SoundDiscretDone"), true);
            }
            else
            {
                Message(TranslationHelper.GetText("FentaLix.MainForm.ErrorSoundUpdate"), true);
            }
        }

        /// <summary>
        /// Runs on a thread pool thread. UpgradeFirmware returns NeedUpgrade only when the AG3
        /// confirmation is not accepted, which stops here with no database update. After Upgraded
        /// the user is asked to click update again, and the database is not updated in this run.
        /// Only DoNothing chains on to UpdateDatabase, whose end enables the form again; every other
        /// end, a failure among them, enables it here.
        /// </summary>
        private void EndUpgradeFirmware(IAsyncResult ar)
        {
            Logger.Info("Starting EndUpgradeFirmware");

            if (ar == null)
                throw new ArgumentNullException("ar");

            var func = (Func<SubscriptionServiceWrapper, double, ModuleName, UpgradeFirmwareResult>)ar.AsyncState;
            UpgradeFirmwareResult res;
            try
            {
                // Any exception from UpgradeFirmware, a failed firmware download or flash among
                // them, is rethrown here.
                res = func.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                Message(ex.Message, true);
                EnableForm();
                return;
            }

            UpgradeFirmwareStatus status = res.Status;
            if (status == UpgradeFirmwareStatus.NeedUpgrade)
            {
                Message(TranslationHelper.GetText("FentaLix.MainForm.ErrorUpgradeInterrupted"), false);
                EnableForm();
                return;
            }

            if (status == UpgradeFirmwareStatus.Upgraded)
            {
                // Shown from the worker thread with no owner window; DefaultDesktopOnly puts the
                // box on the active desktop.
                MessageBox.Show(TranslationHelper.GetText("FentaLix.MainForm.NewFirmware"), TranslationHelper.GetText("FentaLix.ApplicationTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                Message(TranslationHelper.GetText("FentaLix.MainForm.ClickOnUpdate"), false);
                EnableForm();
                return;
            }

            var action = new Action<SubscriptionServiceWrapper>(UpdateDatabase);
            // Stays on worker threads; the same subscription wrapper, holding the user's
            // credentials and map, is handed on. The delegate is its own state so
            // EndUpdateDatabase can end it.
            action.BeginInvoke(res.SubscriptionService, EndUpdateDatabase, action);

            Logger.Info("Done EndUpgradeFirmware");
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Using checks for Win10 and altering the button visability for Win version as a fallback solution.
            try {
                // If the key is missing, GetValue returns null and Contains throws; the empty
                // catch then keeps the default button layout.
                string key = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";
                string ProductName = (string)Microsoft.Win32.Registry.GetValue(key, "ProductName", "default");
                // On Windows 10 the two package buttons, their icons and the caption are hidden,
                // and a single button linking to a help article is shown instead.
                if (ProductName.Contains("Windows 10"))
                {
                    btUpdateDiscretePackage.Visible = false;
                    btUpdateOriginalPackage.Visible = false;
                    pbDiscreteSoundIcon.Visible     = false;
                    pbOriginalSoundIcon.Visible     = false;
                    btWin10ChangeSound.Visible      = true;
                    lblUpdateSound.Visible          = false;
                }
            }
            catch (Exception) { }

            

            //port no.
            Message(TranslationHelper.GetText("FentaLix.MainForm.WelcomeMessage"), false);
            Text = TranslationHelper.GetText("FentaLix.ApplicationTitle");
            // The empty first entry lets the user clear the manual port choice; ports 1 to 255 all
            // fit in a byte, which the selection handler parses.
            cbManuelComPorts.Items.Add(string.Empty);
            for (int port = 1; port < 256; port++)
            {
                cbManuelComPorts.Items.Add(port);
            }
        }

        /// <summary>
        /// Shows a line of status text, beeping when doBeep is true. It is safe to call from worker
        /// threads: it re-enters itself on the UI thread and waits there.
        /// </summary>
        private void Message(string msg, bool doBeep)
        {
            Logger.Info("Starting Message(msg='{0}',doBeep={1})", msg, doBeep);

            if (tbMessage.InvokeRequired)
            {
                Invoke(new Action<string, bool>(Message), msg, doBeep);
                return;
            }

            tbMessage.Text = msg;
            if (doBeep)
                Beep();

            Logger.Info("Done Message(msg,doBeep)");
        }

        private void OnContactButtonClicked(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.product.example");
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                MessageBox.Show(ex.ToString());
            }
        }

        private void OnForceDownloadTranslationsClick(object sender, EventArgs e)
        {
            try
            {
                // A failed reload is reported but does not stop the language re-apply below.
                TextProvider.ReloadTranslations();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, TranslationHelper.GetText("FentaLix.ApplicationTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }

            // Re-selecting the current UI culture raises the language change, so all texts are
            // redrawn from the translations now loaded.
            LanguageSwitcher.ChangeLanguage(Thread.CurrentThread.CurrentUICulture.Name);
        }

        private void OnLanguageSwitchClicked(object sender, EventArgs e)
        {
            // The sender is one of the flag picture boxes built in DrawLanguageSwitcher, whose tag
            // holds the ISO code.
            object tag = ((PictureBox)sender).Tag;

            if (tag == null)
            {
                return;
            }

            // change language
            LanguageSwitcher.ChangeLanguage(tag.ToString());
        }

        private void OnSupportButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // The target address comes from the translations, so each language can open its
                // own page.
                Process.Start(TranslationHelper.GetText("FentaLix.MainForm.LinkCustomerSupport"));
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                MessageBox.Show(ex.ToString());
            }
        }

        private void OnWebpageButtonClicked(object sender, EventArgs e)
        {
            try
            {
                Process.Start(TranslationHelper.GetText("FentaLix.Webpage"));
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Runs the checks on the UI thread, then hands the long work to the thread pool. Each
        /// early return leaves the form enabled, because DisableForm is only called just before the
        /// asynchronous start.
        /// </summary>
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            Message(TranslationHelper.GetText("FentaLix.MainForm.SearchingFentaLix"), false);

            // Sjekker at device faktisk kjører før vi forsetter
            try {
                // Entering and leaving dump mode is a cheap check that the device answers before
                // anything else is read.
                service.IntoDumpMode();
                service.ExitDumpMode();
            } catch (Exception ex) {
                LogService.LogError(ex.ToString());
                Message(TranslationHelper.GetText("FentaLix.MainForm.ErrorCommunicating"), true);
                return; // Avbryter update mot cc hvis enhet ikke svarer
            }

            // This local hides the field of the same name; both refer to the same object after a
            // successful read.
            var currentAppVersionInfo = ReadDatabaseVersion();
            if (currentAppVersionInfo == null)
            {
                return;
            }

            Message(string.Empty, false);

            // login form
            using (var loginForm = new LoginForm())
            {
                loginForm.ShowDialog(this);

                if (loginForm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                // The credentials are kept in these text boxes and read back from them to build
                // the subscription wrapper.
                txtUsername.Text = loginForm.Username;
                txtPassword.Text = loginForm.Password;
            }

            // download and update
            Message(TranslationHelper.GetText("FentaLix.MainForm.DownloadingLatest"), false);

            SubscriptionServiceWrapper ss;
            // For the two distributor maps the serial number is sent with a leading zero; serial
            // 12345 becomes "012345".
            if (currentAppVersionInfo.Map == "CC20" || currentAppVersionInfo.Map == "CC10")
            {
                ss = new SubscriptionServiceWrapper(txtUsername.Text, txtPassword.Text, "0" + currentAppVersionInfo.SerialNumber.ToString(), currentAppVersionInfo.Map);
            }
            else
            {
                ss = new SubscriptionServiceWrapper(txtUsername.Text, txtPassword.Text, currentAppVersionInfo.SerialNumber.ToString(), currentAppVersionInfo.Map);
            }

            //step 1: new firmware, if there is any
            var func = new Func<SubscriptionServiceWrapper, double, ModuleName, UpgradeFirmwareResult>(UpgradeFirmware);
            // The delegate is passed as its own state so EndUpgradeFirmware can call EndInvoke on
            // the same instance. The form stays disabled until the update ends.
            DisableForm();
            func.BeginInvoke(ss, currentAppVersionInfo.FirmwareVersion, currentAppVersionInfo.ModuleName, EndUpgradeFirmware, func);
        }

        /// <summary>
        /// Runs on a thread pool thread and shows progress through Message, which marshals to the
        /// UI thread. Only DatabaseVersions entries equal to ss.Map are processed. If none
        /// matches, or the map read back differs, it ends with ErrorUpdateDatabase.
        /// </summary>
        private void UpdateDatabase(SubscriptionServiceWrapper ss)
        {
            Logger.Info("Starting UpdateDatabase");

            // Several attempts can run: each database name from DatabaseVersions that equals
            // ss.Map is tried in turn. The loop stops only on success or on an error code other
            // than Ok.
            using (new HourGlass())
            {
                foreach (string dbVersion in CruiceControlService.DatabaseVersions)
                {
                    if (ss.Map == dbVersion)
                    {
                        ss.Map = dbVersion;
                        // Clearing MapData before ParseToSelf makes the wrapper fetch and parse
                        // the map again, and set Errorcode.
                        ss.MapData = null;
                        ss.ParseToSelf();

                        switch (ss.Errorcode)
                        {
                            case SubscriptionService.ErrorCode.Ok:
                                Message(TranslationHelper.GetText("FentaLix.MainForm.ExecutingUpdate"), false);
                                break;
                            case SubscriptionService.ErrorCode.WrongMap:
                                Message(TranslationHelper.GetText("FentaLix.MainForm.WrongSerialnumber"), false);
                                // WrongMap and other error codes return at once, so the final
                                // ErrorUpdateDatabase message is not shown for them.
                                return;
                            default:
                                Message(String.Format(TranslationHelper.GetText("FentaLix.MainForm.ErrorUnknown"), ss.Errorcode), false);
                                return;
                        }

                        string cameraDatabasePath = String.Format(@"{0}\CameraDB.sr", CruiceControlService.FirmwarePath);

                        // A failed save is reported with a beep, but the device update below still
                        // runs.
                        if (!ss.SaveMap(cameraDatabasePath))
                        {
                            Message(TranslationHelper.GetText("FentaLix.MainForm.ErrorSavingMapFile"), true);
                        }

                        try {
                            // The device is pointed at the firmware folder, not the file, so the
                            // map file must be saved under FirmwarePath first.
                            service.UpdateCameraDatabase(CruiceControlService.FirmwarePath);
                        } catch (Exception ex) {
                            Logger.ErrorException("Error UpdateDatabase", ex);
                            Message(String.Format(TranslationHelper.GetText("FentaLix.MainForm.ErrorUpdating"), ss.Errorcode), false);
                            LogService.LogError(ex.ToString());
                            return;
                        }
                        // The local copy of the map file is removed once the device has taken it;
                        // this step is skipped if the update threw.
                        service.DeleteCameraDatabase(cameraDatabasePath);

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;

                        // The read-back applies the same map overrides, so distributor devices
                        // report CC10 or CC20 and can match ss.Map.
                        Version newVersion = ReadDatabaseVersion();

                        if (newVersion != null && newVersion.Map == dbVersion)
                        {
                            Message(TranslationHelper.GetText("FentaLix.MainForm.SuccessUpdated"), true);
                            return;
                        }

                        // A mismatch only logs, and the loop moves on to any later matching entry.
                        LogService.LogError("Failed with database: " + dbVersion);
                    }
                }

                Message(String.Format(TranslationHelper.GetText("FentaLix.MainForm.ErrorUpdateDatabase"), ss.Errorcode), false);
                LogService.LogError("Error updating CC");
            }

            Logger.Info("Done UpdateDatabase");
        }

        /// <summary>
        /// Runs on a thread pool thread. The click disables the form before this starts and
        /// EndUpdateSound re-enables it, including after the early failure return. Sound files are
        /// read from wav\original or wav\diskret under the startup folder.
        /// </summary>
        private UpdateSoundPackageResult UpdateSound(SoundPackageType type)
        {
            string path;
            try
            {
                // Only the two values of SoundPackageType are expected; any value other than
                // Original maps to the diskret folder.
                path = Application.StartupPath + @"\wav\" + (type == SoundPackageType.Original ? "original" : "diskret");
                LogService.LogError(path);
            }
            catch (Exception e)
            {
                LogService.LogError(e.ToString());
                Message(e.Message, true);
                return UpdateSoundPackageResult.Failed(type);
            }

            Message(type == SoundPackageType.Original ? TranslationHelper.GetText("FentaLix.MainForm.SoundOriginalUpdating") : TranslationHelper.GetText("FentaLix.MainForm.SoundDiscretUpdating"), false);

            using (new HourGlass())
            {
                // The result records which package type was requested, so EndUpdateSound can
                // choose the right message.
                return new UpdateSoundPackageResult(service.UpdateWaveFile(path), type);
            }
        }

        private UpgradeFirmwareResult UpgradeFirmware(SubscriptionServiceWrapper ss, double currentFirmwareversion, ModuleName moduleName)
        {
            // An empty database module skips the firmware check entirely, and UpdateDatabase still
            // runs.
            if (moduleName == ModuleName.EMPTY_DB)
                return new UpgradeFirmwareResult(UpgradeFirmwareStatus.DoNothing, ss);

            using (new HourGlass())
            {
                double newFirmwareVersion = ss.GetLatestFirmwareVersion(moduleName);
                // Versions are compared as numbers: with current 1.2 and latest 1.3 the device is
                // flashed, while equal or lower versions fall through to DoNothing.
                if (newFirmwareVersion > currentFirmwareversion)
                {
                    if (moduleName == ModuleName.AG3)
                    {
                        // The dialog is created and shown on the UI thread, which owns this form.
                        var confirmed = (DialogResult)Invoke(new Func<DialogResult>(() =>
                        {
                            using (var confirmForm = new ConfirmFirmwareUpgrade())
                            {
                                return confirmForm.ShowDialog(this);
                            }
                        }));

                        // Returning NeedUpgrade here leaves both firmware and database untouched;
                        // EndUpgradeFirmware tells the user the update was stopped.
                        if (confirmed != DialogResult.OK)
                            return new UpgradeFirmwareResult(UpgradeFirmwareStatus.NeedUpgrade, ss);
                    }

                    // The firmware file is written under FirmwarePath and then flashed from that
                    // path.
                    string newFirmwarePath = String.Format("{0}\\{1}", CruiceControlService.FirmwarePath, CruiceControlService.FirmwareFilename);
                    ss.SaveFirmware(newFirmwarePath, moduleName);

                    service.UpdateFirmware(newFirmwarePath);

                    return new UpgradeFirmwareResult(UpgradeFirmwareStatus.Upgraded, ss);
                }
            }

            return new UpgradeFirmwareResult(UpgradeFirmwareStatus.DoNothing, ss);
        }

        private void btnAutoSelectComPort_Click(object sender, EventArgs e)
        {
            txtCom.Text = string.Empty;
            // The box is blanked first, so it stays empty if the search throws. Afterwards the
            // device is taken out of dump mode again.
            txtCom.Text = CruiceControlService.AutoIntoDumpModeEx().ToString();
            CruiceControlService.ExitDumpMode();
        }

        private void btnDiskretSound_Click(object sender, EventArgs e)
        {
            // The buttons stay locked until EndUpdateSound runs, and the delegate is passed as its
            // own state for EndInvoke.
            DisableForm();
            var func = new Func<SoundPackageType, UpdateSoundPackageResult>(UpdateSound);
            func.BeginInvoke(SoundPackageType.Discrete, EndUpdateSound, func);
        }

        private void btnOrginalSound_Click(object sender, EventArgs e)
        {
            DisableForm();
            var func = new Func<SoundPackageType, UpdateSoundPackageResult>(UpdateSound);
            func.BeginInvoke(SoundPackageType.Original, EndUpdateSound, func);
        }

        private void btnReadDatabaseVersion_Click(object sender, EventArgs e)
        {
            // Synchronous read on the UI thread; the hourglass covers the wait. The side panel's
            // "read from GPS" button is wired to this handler too.
            using (new HourGlass())
            {
                ReadDatabaseVersion();
            }
        }

        private void btnShowErrorLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the log file with the program associated to its type; on failure the file
                // path is shown in the status text.
                Process.Start(LogService.Filename);
            }
            catch (Exception)
            {
                Message(string.Format(TranslationHelper.GetText("FentaLix.Error"), LogService.Filename), true);
            }
        }

        private void btnTestWaveFile_Click(object sender, EventArgs e)
        {
            // On success the status text shows the result with a beep; on failure a modal box is
            // shown instead.
            if (CruiceControlService.TestWaveFile())
            {
                Message(TranslationHelper.GetText("FentaLix.MainForm.AudioFilesOk"), true);
            }
            else
            {
                MessageBox.Show(TranslationHelper.GetText("FentaLix.MainForm.ErrorAudioFiles"));
            }
        }

        private void btnUpdateFirmware_Click(object sender, EventArgs e)
        {
            var cc = ReadDatabaseVersion();
            if (cc == null)
            {
                return;
            }
            
            var ss = new SubscriptionService(txtUsername.Text, txtPassword.Text, string.Format("{0}", cc.SerialNumber), cc.Map);
            
            System.Windows.Forms.MessageBox.Show("Done");
        }

        #endregion

        #region Events
        private void button2_Click(object sender, EventArgs e)
        {
            txtDllVersion.Text = string.Empty;
            txtDllVersion.Text = CruiceControlService.ReadDllVersion();
        }

        private void cbManuelComPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The port is reset first, so the empty entry, which does not parse as a byte, leaves
            // no manual port set.
            CruiceControlService.ComPort = null;
            byte newComPortNr;

            if (byte.TryParse(cbManuelComPorts.SelectedItem.ToString(), out newComPortNr))
            {
                CruiceControlService.ComPort = newComPortNr;
                Message(string.Empty, false);
            }

            // The versions are read again after any choice, including the empty one, so the fields
            // reflect the new port.
            ReadDatabaseVersion();
        }

        private void linkHelpComPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Help links read their targets from the translations; errors are logged and shown
                // in full.
                Process.Start(TranslationHelper.GetText("FentaLix.MainForm.LinqFaqCom"));
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                MessageBox.Show(ex.ToString());
            }
        }

        private void linkHelpPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(TranslationHelper.GetText("FentaLix.MainForm.LinkFaq"));
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                MessageBox.Show(ex.ToString());
            }
        }

        private void linkInstallDriver_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The driver installer is started from a fixed folder under the program's startup
                // path.
                Process.Start(Application.StartupPath + "\\USB driver\\XP\\Installshield\\Setup.exe");
            }
            catch (Exception ex)
            {
                LogService.LogError(ex.ToString());
                MessageBox.Show(ex.ToString());
            }
        }
        private void btWin10ChangeSound_Click(object sender, EventArgs e)
        {
            try {
                // Opens the help article on the Windows 10 sound update; any failure to start the
                // browser is ignored.
                Process.Start("https://helpdesk.example/hc/no/articles/206286005-Win10-Problemer-med-%C3%A5-oppdatere-lyd");
            } catch (Exception) { }
        }

        #endregion

        #endregion Methods

    }
}
