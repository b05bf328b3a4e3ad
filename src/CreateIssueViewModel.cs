/*
 * Backs the issue-report form. It collects a summary, description and picklist choices, and fills
 * the picklists from JiraAPI during construction. It can also take photos with camera 0 on a
 * separate thread. Create_jira sends the summary, description, picklist choices and every listed
 * photo path to JiraAPI.Create_jira_issue. The camera thread reads frames while Is_camera_running
 * is set and pushes each one to Displayed_image through the dispatcher captured in the
 * constructor. When Save_photos has raised the Save_photo flag, the thread writes the current
 * frame to a file and adds the file's path to Images. Every backing field is static, so all
 * instances, including Instance, share the same state.
 */
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using Server;
using Server.Events;
using Server.Other_API;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;

namespace ROBOTOOLS
{
    /// <summary>
    /// the create issue view model
    /// </summary>
    class CreateIssueViewModel : ViewModelBase
    {
        #region //Members
        private Thread camera;
        /// <summary>
        /// volatile makes the double-checked read in Instance see a fully built object. The lock
        /// makes sure only one instance is created even under concurrent first calls.
        /// </summary>
        private static volatile CreateIssueViewModel instance;
        private static readonly object lockObj = new object();

        //<summary> The Dispatcher of the thread in which this component was constructed. </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion

        #region //Properties
        public static CreateIssueViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new CreateIssueViewModel();
                        }
                    }
                }

                return instance;
            }
        }

        //Commands

        //save camera photo
        public RelayCommand Save_photo_command { get; set; }
        //take photo command
        public RelayCommand Take_photo_command { get; set; }
        //ensure detach log files
        public RelayCommand Ensure_detach_log_files_command { get; set; }
        //invokes validates e-mail
        public RelayCommand<object> Validate_Email_address_command { get; set; }
        //listbox selection change
        public RelayCommand<System.Windows.Controls.SelectionChangedEventArgs> Selection_change_command { get; set; }
        //detele photo command
        public RelayCommand Delete_photo_command { get; set; }
        //close camera command
        public RelayCommand Close_camera_command { get; set; }
        //create Jira issue
        public RelayCommand Create_jira_command { get; set; }

        //describe feedback area foreground
        private static string describe_feedback_foreground;
        public string Describe_feedback_foreground
        {
            get { return describe_feedback_foreground; }
            // Each setter raises On_property_changed with the property's name as a string, so a
            // rename must change the string too, or bindings stop updating.
            set { describe_feedback_foreground = value; On_property_changed("Describe_feedback_foreground"); }
        }

        //valid email foreground
        private static string email_foreground;
        public string Email_foreground
        {
            get { return email_foreground; }
            set { email_foreground = value; On_property_changed("Email_foreground"); }
        }

        //Issue summary
        private static string summary;
        public string Summary
        {
            get { return summary; }
            set { summary = value; On_property_changed("Summary"); }
        }

        //issue Description
        private static string description;
        public string Description
        {
            get { return description; }
            set { description = value; On_property_changed("Description"); }
        }

        private static bool[] issue_type;
        public bool[] Issue_type
        {
            get { return issue_type; }
            set { issue_type = value; On_property_changed("Issue_type"); }
        }

        private static string first_name;
        public string First_name
        {
            get { return first_name; }
            set { first_name = value; On_property_changed("First_name"); }
        }


        private static string last_name;
        public string Last_name
        {
            get { return last_name; }
            set { last_name = value; On_property_changed("Last_name"); }
        }

        private static string email;
        public string Email
        {
            get { return email; }
            set { email = value; On_property_changed("Email"); }
        }

        private static bool send_logs;
        public bool Send_logs
        {
            get { return send_logs; }
            set { send_logs = value; On_property_changed("Send_logs"); }
        }

        private static bool valid_email;
        public bool Valid_email
        {
            get { return valid_email; }
            set { valid_email = value; On_property_changed("Valid_email"); }
        }

        private static Visibility valid_email_visibilty;
        public Visibility Valid_email_visibilty
        {
            get { return valid_email_visibilty; }
            set { valid_email_visibilty = value; On_property_changed("Valid_email_visibilty"); }
        }

        private static int failed_count;
        public int Failed_count
        {
            get { return failed_count; }
            set { failed_count = value; On_property_changed("Failed_count"); }
        }

        private static BitmapImage displayed_image;
        public BitmapImage Displayed_image
        {
            get { return displayed_image; }
            set { displayed_image = value; On_property_changed("Displayed_image"); }
        }

        private static VideoCapture capture;
        public VideoCapture Capture
        {
            get { return capture; }
            set { capture = value; On_property_changed("Capture"); }
        }

        private static Mat frame;
        public Mat Frame
        {
            get { return frame; }
            set { frame = value; On_property_changed("Frame"); }
        }

        private static Bitmap image;
        public Bitmap Image
        {
            get { return image; }
            set { image = value; On_property_changed("Image"); }
        }

        private static bool is_camera_running;
        public bool Is_camera_running
        {
            get { return is_camera_running; }
            set { is_camera_running = value; On_property_changed("Is_camera_running"); }
        }

        private static bool save_photo;
        public bool Save_photo
        {
            get { return save_photo; }
            set { save_photo = value; On_property_changed("Save_photo"); }
        }

        private static ObservableCollection<string> images;
        public ObservableCollection<string> Images
        {
            get { return images; }
            set { images = value; On_property_changed("Images"); }
        }

        private static ObservableCollection<string> project_type;
        public ObservableCollection<string> Project_type
        {
            get { return project_type; }
            set { project_type = value; On_property_changed("Project_type"); }
        }

        private static ObservableCollection<string> detect_in_version;
        public ObservableCollection<string> Detect_in_version
        {
            get { return detect_in_version; }
            set { detect_in_version = value; On_property_changed("Detect_in_version"); }
        }

        private static ObservableCollection<string> department;
        public ObservableCollection<string> Department
        {
            get { return department; }
            set { department = value; On_property_changed("Department"); }
        }

        private static ObservableCollection<string> users;
        public ObservableCollection<string> Users
        {
            get { return users; }
            set { users = value; On_property_changed("Users"); }
        }

        private static string project_type_selected;
        public string Project_type_selected
        {
            get { return project_type_selected; }
            set { project_type_selected = value; On_property_changed("Project_type_selected"); }
        }

        private static string detect_in_version_selected;
        public string Detect_in_version_selected
        {
            get { return detect_in_version_selected; }
            set { detect_in_version_selected = value; On_property_changed("Detect_in_version_selected"); }
        }

        private static string user_selected;
        public string User_selected
        {
            get { return user_selected; }
            set { user_selected = value; On_property_changed("User_selected"); }
        }

        private static string department_selected;
        public string Department_selected
        {
            get { return department_selected; }
            set { department_selected = value; On_property_changed("Department_selected"); }
        }

        private static string picture_selected;
        public string Picture_selected
        {
            get { return picture_selected; }
            set { picture_selected = value; On_property_changed("Picture_selected"); }
        }
        #endregion

        #region //Constructor
        public CreateIssueViewModel()
        {
            //public events
            Publisher.Instance.Raise_custom_event += Process_event_core;

            //commands
            Save_photo_command = new RelayCommand(Save_photos);
            Take_photo_command = new RelayCommand(Take_photo);
            Ensure_detach_log_files_command = new RelayCommand(Ensure_detach_log_files);
            Create_jira_command = new RelayCommand(Create_jira);
            Selection_change_command = new RelayCommand<System.Windows.Controls.SelectionChangedEventArgs>(Selection_change);
            Delete_photo_command = new RelayCommand(Delete_photo);
            Close_camera_command = new RelayCommand(Close_camera);
            Validate_Email_address_command = new RelayCommand<object>(Validate_Email_address);

            //members
            Send_logs = true;
            // The first of the two choices starts selected.
            Issue_type = new bool[] { true, false };
            First_name = string.Empty;
            Last_name = string.Empty;
            Email = string.Empty;
            Summary = string.Empty;
            Description = string.Empty;
            Valid_email_visibilty = Visibility.Collapsed;
            Email_foreground = "Black";
            Describe_feedback_foreground = "Black";

            // Captured here so the camera thread can reach the thread that constructed this
            // object. The object must therefore be constructed on the UI thread.
            _dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

            Images = new ObservableCollection<string>();

            // All four picklists are fetched here, with no error handling. A JiraAPI failure
            // therefore propagates out of the constructor.
            Get_jira_data();
            // Shown as a placeholder until the camera delivers its first frame.
            Displayed_image = new BitmapImage(new Uri("\\Icons\\Camera Icon.png", UriKind.Relative));
        }
        #endregion



        #region //Functions
        private void Process_event_core(object sender, BaseEventArgs event_to_process)
        {

        }

        private void Save_photos()
        {
            // Only raises the flag. The camera loop saves the frame it reads next and then clears
            // the flag. If no loop is running, the flag stays set until one runs.
            Save_photo = true;

        }

        private async void Create_jira()
        {
            // The task is awaited, so a failure reaches the application's error dialog. The
            // returned JSON is not used here.
            await Create_jira_async();
        }

        private async Task<string> Create_jira_async()
        {
            // The listed photo paths are copied into a plain list. The project key and issue type
            // are fixed values, and the rest comes from the form.
            List<string> files_jira_upload = new List<string>();
            foreach (var image in Images)
            {
                files_jira_upload.Add(image);
            }
            return await JiraAPI.Create_jira_issue("RBMFR", "Defect (R&D)", Summary, Project_type_selected, Department_selected, User_selected, Detect_in_version_selected, Description, files_jira_upload);

        }

        private void Validate_Email_address(object address)
        {
            // The address must have the form name@domain.tld; an empty one is not valid.
            Valid_email = Regex.IsMatch(address as string ?? string.Empty, @"^[^@\s]+@[^@\s]+\.[^@\s.]+$");
            // The warning is visible and the text red exactly while the address is not valid.
            Valid_email_visibilty = Valid_email ? Visibility.Collapsed : Visibility.Visible;
            Email_foreground = Valid_email ? "Black" : "Red";
        }

        private void Selection_change(System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // Selecting a photo stops the camera loop so the live feed does not overwrite the
                // chosen picture. When the selection is cleared, AddedItems is empty and the index
                // throws. The catch then leaves the camera stopped and the image unchanged.
                Is_camera_running = false;
                Displayed_image = new BitmapImage(new Uri(e.AddedItems[0].ToString()));
            }
            catch(Exception ex)
            {

            }
        }

        private void Delete_photo()
        {
            try
            {
                // Only the list entry is removed; the saved file stays on disk. A path that isn't
                // in the list is ignored, since Remove just returns false.
                Images.Remove(Picture_selected);
            }
            catch(Exception ex)
            {

            }
        }

        private void Close_camera()
        {
            // Clearing the flag ends the camera loop, which then releases the device itself.
            Is_camera_running = false;
        }

        private void Get_jira_data()
        {
            Project_type = new ObservableCollection<string>(JiraAPI.Get_project_type_list());
            Detect_in_version = new ObservableCollection<string>(JiraAPI.Get_detect_list());
            Department = new ObservableCollection<string>(JiraAPI.Get_department_list());
            Users = new ObservableCollection<string>(JiraAPI.Get_users_list());

        }

        private async void Ensure_detach_log_files()
        {
            // Uses the dialog helper from ViewModelBase and waits for the user's answer before
            // changing Send_logs.
            GlobalVariables.DialogsUserButton dialog_res = await Open_message_dialog(GuiVariables.DialogType.Ok_cancel, "", "Are you sure? these logs will help us to improve the product.");
            // Cancel keeps the logs attached and sets Send_logs back. Ok, the user's yes, leaves it
            // cleared.
            if (dialog_res == GlobalVariables.DialogsUserButton.Cancel)
                Send_logs = true;
            return;


        }

        /// <summary>
        /// While the camera thread runs, a call reopens device 0 and sets the flag. Once the loop
        /// has ended (Selection_change or Close_camera ends it), a call starts the thread again.
        /// </summary>
        private void Take_photo()
        {
            if(camera != null && camera.IsAlive)
            {
                // Writes the backing fields directly, so no change notification is raised for
                // Is_camera_running or Capture.
                is_camera_running = true;
                capture = new VideoCapture(0);
                capture.Open(0);
            }
            else
            {
                // A new Thread is a foreground thread by default, so the process keeps running
                // until this loop ends.
                camera = new Thread(new ThreadStart(CaptureCameraCallback));
                camera.Start();
            }

            
        }

        private void CaptureCameraCallback()
        {

            frame = new Mat();
            capture = new VideoCapture(0);
            capture.Open(0);
            // The flag is set before the open check. If the device does not open, the loop is
            // skipped but the flag stays set, and later Take_photo calls start a new thread
            // because this one has ended.
            is_camera_running = true;
            if (capture.IsOpened())
            {
                while (is_camera_running)
                {
                    try
                    {
                        // An exception while reading or converting a frame is caught and ignored.
                        // The loop then goes on to the next frame for as long as the flag is set.
                        capture.Read(frame);

                        // The previous frame's bitmap is no longer shown, so it is freed first.
                        image?.Dispose();
                        image = BitmapConverter.ToBitmap(frame);
                        // Invoke blocks until the UI thread has applied the frame. This keeps the
                        // bitmap from being disposed at the start of the next pass while the UI is
                        // still converting it.
                        _dispatcher.Invoke(() =>
                        {
                            Displayed_image = BitmapToImageSource(image);
                        });

                        if (Save_photo)
                        {
                            // The file name carries the time of the save, so a save after a delete
                            // does not reuse a listed name and overwrite that file.
                            string photo_path = "C:\\RenbeLio\\Robotools\\Project\\Files\\Temp\\Display_photo_" + DateTime.Now.Ticks;
                            image.Save(photo_path);
                            Display_photo(photo_path);
                            // Cleared after the save so each press stores exactly one frame.
                            Save_photo = false;
                        }
                    }

                    catch (Exception ex)
                    {

                    }
                }
            }
            // The loop has ended or the device did not open, so the device and frame are freed.
            capture.Release();
            frame.Dispose();
        }

        public void Display_photo(string path)
        {
            try
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // At most 6 photos are listed. For example, with 6 already listed, a seventh
                    // save still writes its file but leaves the list and the selection unchanged.
                    if (Images.Count < 6)
                    {
                        // The newest photo becomes the selected one, so Delete_photo removes it
                        // unless the user picks another.
                        Picture_selected = path;
                        Images.Add(Picture_selected);
                    }
                });
            }
            catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// Turns a GDI+ Bitmap into a WPF BitmapImage. If the conversion fails, the empty
        /// BitmapImage created first is returned.
        /// </summary>
        private BitmapImage BitmapToImageSource(Bitmap bitmap)
        {

            BitmapImage bitmapimage = new BitmapImage();

            //convert Gdi bitmap into bitmap image

            try
            {



                using (MemoryStream memory = new MemoryStream())
                {
                    bitmap.Save(memory, ImageFormat.Bmp);
                    // The stream is rewound to its start; otherwise the decoder would read from
                    // the end of the saved data.
                    memory.Position = 0;
                    bitmapimage = new BitmapImage();
                    bitmapimage.BeginInit();
                    bitmapimage.StreamSource = memory;
                    // OnLoad decodes all pixels during EndInit. The stream can then be closed when
                    // the using block ends, and the GDI+ Bitmap can be disposed on the next frame
                    // without affecting the image shown.
                    bitmapimage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapimage.EndInit();


                    return bitmapimage;
                }
            }

            catch(Exception)
            {
                return bitmapimage;
            }
        }
        #endregion
    }
}
