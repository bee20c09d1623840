using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Text.Json;

namespace DraneTia.CytaDor.WebViewer
{
  /// <summary>
  /// Borderless-hosted browser window driven by the host through custom window messages; page URLs
  /// travel back to the host in this form's title text, with their length in WParam.
  /// </summary>
  public class WebViewer : Form
  {
    private struct JsonObject
    {
      public string Key;
      public string Value;
    }

    private class PicStartInfo
    {
      public Bitmap Picture{ get; set; }
      public int ParentHandle{ get; set; }
    } //END PicStartInfo

    /// <summary>
    /// Static so the viewer thread and SetNewParent share one viewer handle per process.
    /// </summary>
    private static Thread? _thread;
    private static nint _picFormHandle;
    private bool _dummyMode;
    private Bitmap? _picture { get; set; }
    private IContainer components;
    private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
    private System.Windows.Forms.Button button1;
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public int ParentHandle { get; set; }
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public Uri Source
    {
      get
      {
        return webView21.Source;
      }
      set
      {
        webView21.Source = value;
      }
    }
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public Uri ErrorFile{ get; set; }
    public string _webViewFolder;

    #region Constructor
    public WebViewer( int parentHandle, string webViewFolder, bool dummyMode )
    {
      _webViewFolder = webViewFolder;

      this.ParentHandle = parentHandle;
      _dummyMode = dummyMode;

      // InitializeComponent must run first so webView21 exists before InitializeAsync uses it.
      InitializeComponent();
      InitializeAsync();
      this.Disposed += new EventHandler( WebViewer_Disposed );
    } //End function WebViewer

    #endregion Constructor

    #region Events
    #region Form
    private void WebViewer_Disposed( object? sender , EventArgs e )
    {
      if( _picture != null )
        _picture.Dispose();
    }//End function WebViewer_Disposed
    public void LoseFocus()
    {
      // button1 sits at y = -26, outside the client area, so focus leaves the browser without any
      // visible control taking it.
      button1.Focus();
      Application.DoEvents();
    }

    /// <summary>
    /// Force the webViwer to create a CoreWebView2 (this doesn't happen by defaiult).
    /// </summary>
    private async void InitializeAsync()
    {
      // The user data folder comes from the host, so every viewer given the same folder shares
      // profile state.
      CoreWebView2Environment environment = 
        await CoreWebView2Environment.CreateAsync( null, this._webViewFolder, null );
      await webView21.EnsureCoreWebView2Async( environment );
    }

    private void WebViewer_Activated( object? sender , EventArgs e )
    {
      //Received Focus
      User32.SendMessage( Handle.ToInt32(), 134, 0,0 );
      User32.SendMessage( ParentHandle, 1125, 0,0 );
    } //End function WebViewer_Activated
    /// <summary>
    /// Every message, handled or not, still reaches base.WndProc afterwards.
    /// </summary>
    protected override void WndProc( ref Message aMessage )
    {
      switch( aMessage.Msg )
      {
        case( 1326 ):
          if( _dummyMode == false )
            InterceptKeys.UnHook();
          break;
        case ( 1325 ):
          SetNewParent( aMessage );
          break;
        case ( 1329 ):
          CaptureImage();
          break;
        case ( 1330 ):
          ShowImage();
          break;
        case ( 1331 ):
          ReloadWebViewer();
          break;
        case ( 1332 ):
          ExecuteScriptFromFile(aMessage);
          break;
      }
      base.WndProc( ref aMessage );
    } //End function WndProc

    private void ReloadWebViewer()
    {
      webView21.Reload();
    }

    /// <summary>
    /// The host must put the JSON file path in this window's title before sending the message;
    /// WParam holds the path length.
    /// </summary>
    private void ExecuteScriptFromFile( Message aMessage)
    {
      try
      {
        // One extra character leaves room for GetWindowText's terminating null.
        int lTextLength = aMessage.WParam.ToInt32() + 1;
        StringBuilder lFileNameStringBuilder = new StringBuilder( lTextLength );
        User32.GetWindowText( Handle, lFileNameStringBuilder, lTextLength );
        string jsonFilePath = lFileNameStringBuilder.ToString().Trim();

        if( string.IsNullOrEmpty( jsonFilePath ) == false && 
            File.Exists( jsonFilePath ) == true )
        {
          string lJson = File.ReadAllText( jsonFilePath, Encoding.UTF8 );
          if( webView21.CoreWebView2 != null &&
              string.IsNullOrEmpty( lJson ) == false )
          {
            webView21.CoreWebView2.PostWebMessageAsJson( lJson );
          } //End if
          //Delete the file now it has been used.
          try
          {
            File.Delete( jsonFilePath );
          }
          catch { } //Ignore the error
        }
      }
      catch { } //Ignore the error
    } //End function ExecuteScriptFromFile

    /// <summary>
    /// WParam carries the new parent window handle.
    /// </summary>
    private void SetNewParent( Message aMessage )
    {
      //Take over from the DummyViewer/ImageViewer
      if( _picFormHandle != IntPtr.Zero )
      {
        User32.SendMessage( (int)_picFormHandle, (int)Win32.WM_CLOSE, 0,0 );
        _picFormHandle = IntPtr.Zero;
      }
      _thread = null;

      // Set before SetHook so the hook reports to the new parent.
      InterceptKeys.ParentHandle = aMessage.WParam.ToInt32();
      if( _dummyMode == false )
        InterceptKeys.SetHook();
      this.ParentHandle = aMessage.WParam.ToInt32();
      User32.SendMessage( Handle.ToInt32(), 134,0,0 );
      User32.SendMessage( Handle.ToInt32(), 134, 0,0 );
      User32.SendMessage( ParentHandle, 1124, Handle.ToInt32(), 0 );
      Application.DoEvents();

      this.MinimizeBox = false;
      this.MaximizeBox = false;
      User32.SetForegroundWindow( Handle.ToInt32() );
      // Sent a second time after the foreground change so the host sees the final position.
      User32.SendMessage( ParentHandle, 1124, Handle.ToInt32(), 0 );//Broadcast new position

      webView21.Visible = true;

    } //End function

    /// <summary>
    /// Fixed frame sizes: with Bounds 816x489 the bitmap is 798x433, the copied area is 800x440 and
    /// starts at Left+9, Top+39; pixels beyond the bitmap are clipped.
    /// </summary>
    private void CaptureImage()
    {
      Rectangle lClientRect = this.Bounds;
      int lTitleHeight = 31;
      int lBorderWidth = 8;

      int lWidth = lClientRect.Width - ( lBorderWidth * 2 ) - 2;
      int lHeight = lClientRect.Height - 2 - lTitleHeight - ( lBorderWidth * 2 ) - 7;
      Bitmap lBitmap = new Bitmap( lWidth, lHeight );

      using( Graphics g = Graphics.FromImage( lBitmap ) )
      {
        Size lSize = lClientRect.Size;
        lSize.Height = lSize.Height - 2 - lTitleHeight - ( lBorderWidth * 2 );
        RectangleToScreen( ClientRectangle );
        lSize.Width = lSize.Width - ( lBorderWidth * 2 );

        g.CopyFromScreen( new Point( lClientRect.Left + lBorderWidth + 1,
                                     lClientRect.Top + lTitleHeight + lBorderWidth ),
                        System.Drawing.Point.Empty, lSize );
        // Only the latest capture is kept; the earlier bitmap is released here.
        if( _picture != null )
          _picture.Dispose();
        _picture = lBitmap;
      } //End using
    } //End function 

    private void ShowImage()
    {
      // Foreground (IsBackground = false) so the process stays alive while the viewer is open.
      _thread = new Thread( new ParameterizedThreadStart( RunShowImage ) );
      // Set the apartment state to STA for UI thread in Winforms  
      _thread.SetApartmentState( ApartmentState.STA );
      _thread.IsBackground = false;
      _thread.Priority = ThreadPriority.Normal;
      // Start the thread 
      _thread.Start( new PicStartInfo() { ParentHandle = this.ParentHandle, Picture = _picture != null ? new Bitmap( _picture ) : null } );
      Application.DoEvents();
    } //End function ShowImage

    private static void RunShowImage( Object? webStartInfo )
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault( false );

      PicStartInfo lStartinfo = (PicStartInfo)webStartInfo;
      Form lPicForm = CreatePictureForm( lStartinfo );

      // Runs on the viewer thread; the handle is cleared again on FormClosed.
      _picFormHandle = lPicForm.Handle;
      lPicForm.FormClosed +=
        ( s, e ) =>
        {
          _picFormHandle = IntPtr.Zero;
        };

      User32.SendMessage( lPicForm.Handle.ToInt32(), 134, 0, 0 );
      User32.SendMessage( lStartinfo.ParentHandle, 1130, lPicForm.Handle.ToInt32(), 0 );
      Application.DoEvents();

      Application.Run( lPicForm );
      lStartinfo.Picture?.Dispose();
    } //End function RunShowImage

    private static Form CreatePictureForm( PicStartInfo startInfo )
    {
      Form lCaptureForm = new Form();
      lCaptureForm.Text = "Image Viewer";

      PictureBox lPictureBox = new PictureBox();
      lPictureBox.Image = startInfo.Picture;
      // Reading Handle creates the form's window now, so the click handler can close this exact
      // form.
      lPictureBox.Tag = lCaptureForm.Handle.ToInt32();
      lPictureBox.Click += PictureBox_Click;

      //Form
      lCaptureForm.FormBorderStyle = FormBorderStyle.None;
      lCaptureForm.MinimizeBox = false;
      lCaptureForm.MaximizeBox = false;
      lCaptureForm.Left = 0;
      lCaptureForm.Top = 0;
      lCaptureForm.Height = 200;
      lCaptureForm.Width = 300;
      lCaptureForm.Controls.Add( lPictureBox );

      //PictureBox
      lPictureBox.Left = 1;
      lPictureBox.Top = 8;
      lPictureBox.Height = 200;
      lPictureBox.Width = 300;
      lPictureBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
      lCaptureForm.BackColor = System.Drawing.Color.FromArgb( 255, 255, 255 );

      return lCaptureForm;
    } 

    private static void PictureBox_Click( object? sender , EventArgs? e )
    {
      PictureBox lPictureBox = (PictureBox)sender;
      //Close this form
      User32.SendMessage( (int)lPictureBox.Tag, (int)Win32.WM_CLOSE, 0, 0 );
      // Static, so it cannot read _dummyMode and always sets the hook.
      InterceptKeys.SetHook();
    }
    #endregion Form - END Events

    #region WebView2

    private async void webView21_CoreWebView2InitializationCompleted(
      object sender, 
      CoreWebView2InitializationCompletedEventArgs e )
    {
      //Report clicks to the host and disable the context menu
      StringBuilder lScript = new StringBuilder();

      // Injected before any page script runs; the reported value falls back from name to id to tag
      // name.
      lScript.AppendLine( "document.addEventListener('click', function(event) {" );
      lScript.AppendLine( "let elem = event.target;" );
      lScript.AppendLine( "let jsonObject =" );
      lScript.AppendLine( "{" );
      lScript.AppendLine( "Key: 'click'," );
      lScript.AppendLine( "Value: elem.name || elem.id || elem.tagName || \"Unkown\"" );
      lScript.AppendLine( "};" );
      lScript.AppendLine( "window.chrome.webview.postMessage(jsonObject);" );
      lScript.AppendLine( "});" );
      await webView21.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync( lScript.ToString() );
      webView21.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
      // Required for the click messages above and for PostWebMessageAsJson.
      webView21.CoreWebView2.Settings.IsWebMessageEnabled = true;  //enable process to process messages.
      webView21.CoreWebView2.NewWindowRequested += CoreWebView2_NewWindowRequested;
    } //End function webView21_CoreWebView2InitializationCompleted

    private void CoreWebView2_NewWindowRequested(object? sender, CoreWebView2NewWindowRequestedEventArgs e)
    {
      //Process any javascript windows open request
      this.Text = e.Uri.ToString();
      User32.SendMessage( ParentHandle, 1131, this.Text.Length, 0 );
      // Marking it handled stops WebView2 opening its own window; the host gets the URL through
      // the title instead.
      e.Handled = true;
    } //End function CoreWebView2_NewWindowRequested

    private void webView21_WebMessageReceived(object? sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
      //Handle any mouse clicks
      JsonObject lJsonObject = new JsonObject();

      lJsonObject.Key = "";
      lJsonObject.Value = "";

      JsonSerializerOptions lOptions = new JsonSerializerOptions
      {
        IncludeFields = true,
        PropertyNameCaseInsensitive = true
      };
      lJsonObject = JsonSerializer.Deserialize<JsonObject>( e.WebMessageAsJson, lOptions );
      if( lJsonObject.Key == "click" )
      {
        User32.SendMessage( ParentHandle, 1129, 0, 0 );
        if( _dummyMode == false )
          InterceptKeys.SetHook();
      }
    } //End function webView21_WebMessageReceived

    private void webView21_NavigationCompleted(
      object sender, 
      CoreWebView2NavigationCompletedEventArgs e)
    {
      this.Text = this.Source.ToString();
      User32.SendMessage( ParentHandle, 1128, this.Text.Length, 0);

      // Cancelled navigations are not treated as failures, so they do not switch to ErrorFile.
      if( e.IsSuccess == false && 
          e.WebErrorStatus != CoreWebView2WebErrorStatus.OperationCanceled )
      {
        this.Source = this.ErrorFile;
      }
    } //End function webView21_NavigationCompleted

    #endregion WebView2 - END Events
    #endregion Events

    #region Methods
    #region Functions
    #endregion Functions
    #endregion Methods

    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    } //End function Dispose

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
      this.button1 = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)( this.webView21 )).BeginInit();
      this.SuspendLayout();
      // 
      // webView21
      // 
      this.webView21.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
            | System.Windows.Forms.AnchorStyles.Left ) 
            | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.webView21.Location = new System.Drawing.Point( 0, 0 );
      this.webView21.CreationProperties = null;
      this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
      this.webView21.Name = "webView21";
      this.webView21.Size = new System.Drawing.Size( 800, 450 );
      this.webView21.TabIndex = 0;
      this.webView21.ZoomFactor = 1D;
      this.webView21.CoreWebView2InitializationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs>( this.webView21_CoreWebView2InitializationCompleted );
      this.webView21.WebMessageReceived += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs>( this.webView21_WebMessageReceived );
      this.webView21.NavigationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs>( this.webView21_NavigationCompleted );
      // 
      // button1
      // 
      this.button1.Location = new System.Drawing.Point( 105 , -26 );
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size( 75 , 23 );
      this.button1.TabIndex = 1;
      this.button1.Text = "button1";
      this.button1.UseVisualStyleBackColor = true;
      // 
      // WebViewer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 800, 450 );
      this.Controls.Add( this.button1 );
      this.Controls.Add( this.webView21 );
      this.Name = "WebViewer";
      this.Text = "Form1";
      this.Activated += new System.EventHandler( this.WebViewer_Activated );
      ( (System.ComponentModel.ISupportInitialize)( this.webView21 ) ).EndInit();
      this.ResumeLayout( false );

    } //End function InitializeComponent

    #endregion Windows Form Designer generated code
  }
} //End namespace
