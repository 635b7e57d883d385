/*
 * Holds the controls and working state of the main window: nested split containers around a tree
 * view, a tab control with twelve tab pages and twelve page controls, a scrollable preview panel,
 * a menu bar, toolbars, context menus and a status strip. Serial, UDP, TCP server and TCP client
 * channels, the communication log, card functions and the Wi-Fi manager are static fields, so
 * every instance of the form and other types in the assembly share one copy of each. Each of those
 * starts null and must be assigned before use. Dispose releases the component container before the
 * base form tears down its own handles.
 */
using LEDCardFunctions;
using LEDCommon;
using LEDCommunication;
using LEDEntity;
using LEDLib;
using LEDPlayData;
using LEDTools;
using LEDTypes;
using LEDUpdate;
using LEDWifi;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace pellania
{
    public partial class Form1 : Form, ILanguage, IReceiveObj
    {
        /// <summary>
        /// A const is copied into every place that uses it when that code is compiled, so changing
        /// 240 only takes effect once the using code is rebuilt.
        /// </summary>
        private const int MinTabControlHeight = 240;
        /// <summary>
        /// A bare file name with no directory, so where the file is found depends entirely on how
        /// the caller builds the full path from it.
        /// </summary>
        private const string helpFileName = "help.chm";
        /// <summary>
        /// The split containers nest inside one another to divide the window into the tree, tab and
        /// preview regions; splitContainer5 and splitContainer6 further down belong to the same
        /// layout.
        /// </summary>
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private TreeView treeView1;
        private SplitContainer splitContainer4;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelLocal;
        private ToolStripStatusLabel toolStripStatusLabelRemote;
        private ToolStripStatusLabel toolStripStatusLabelStatus;
        /// <summary>
        /// Scroll bars for the preview frame, declared separately from the panels they scroll, so
        /// their ranges have to be kept in step with the panel sizes by hand.
        /// </summary>
        private VScrollBar vScrollBarAdv1;
        private HScrollBar hScrollBarAdv1;
        private Panel panelExFrame;
        private Panel picture_panelEx;
        /// <summary>
        /// Context menu with copy, cut, paste, select-all and right-to-left items, the editing
        /// commands for rich-text content.
        /// </summary>
        private ContextMenuStrip contextMenuStripCopy;
        private ToolStripMenuItem RtfCopyToolStripMenuItem;
        private ToolStripMenuItem RtfCutToolStripMenuItem;
        private ToolStripMenuItem RtfPasteToolStripMenuItem;
        private ToolStripMenuItem RtfSelectAllToolStripMenuItem;
        private ToolStripMenuItem RtfRightToLeftToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabelWifi;
 
        /// <summary>
        /// Twelve tab pages are declared in all: tabPage1 and tabPage2 here and tabPage3 to
        /// tabPage12 below.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;

        /// <summary>
        /// Each of the screen, program and partition context menus has its own copy, paste and
        /// delete or add items, separate from the Edit menu on the menu bar, so a command offered
        /// in both places appears as two distinct menu items.
        /// </summary>
        private ContextMenuStrip contextMenuStripScreen;
        private ToolStripMenuItem configToolStripMenuItemScreen;
        private ToolStripMenuItem programToolStripMenuItemScreen;

        /// <summary>
        /// Program context menu: clipboard commands, then one item for each kind of content that
        /// can be added, mirroring the add buttons on toolStrip1 and the items of the Edit menu.
        /// </summary>
        private ContextMenuStrip contextMenuStripProgram;
        private ToolStripMenuItem copyToolStripMenuItemProgram;
        private ToolStripMenuItem pasteToolStripMenuItemProgram;
        private ToolStripMenuItem deleteToolStripMenuItemProgram;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripMenuItem subtitleToolStripMenuItemProgram;
        private ToolStripMenuItem richtextToolStripMenuItemProgram;
        private ToolStripMenuItem magicToolStripMenuItemProgram;
        private ToolStripMenuItem backGToolStripMenuItemProgram;
        private ToolStripMenuItem dateTimeToolStripMenuItemProgram;
        private ToolStripMenuItem watchToolStripMenuItemProgram;
        private ToolStripMenuItem lunarToolStripMenuItemProgram;
        private ToolStripMenuItem countToolStripMenuItemProgram;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem weatherToolStripMenuItemProgram;
        private ToolStripMenuItem industryToolStripMenuItemProgram;

        private ContextMenuStrip contextMenuStripPartition;
        private ToolStripMenuItem copyToolStripMenuItemPartition;
        private ToolStripMenuItem pasteToolStripMenuItemPartition;
        private ToolStripMenuItem deleteToolStripMenuItemPartition;

        
        /// <summary>
        /// The remaining tab pages; together with tabPage1 and tabPage2 these make the twelve tabs
        /// of tabControl1.
        /// </summary>
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private TabPage tabPage8;
        private TabPage tabPage9;
        private TabPage tabPage10;
        private TabPage tabPage11;
        private TabPage tabPage12;

        /// <summary>
        /// Twelve page controls, one field per type; page_Watch is declared with the type
        /// page_Watch, which differs from the others only in case.
        /// </summary>
        private Page_Screen page_Screen;
        private Page_Program page_Program;
        private Page_SubTitle page_SubTitle;
        private Page_Richview page_Richview;
        private Page_Movie page_Movie;
        private Page_DateTime page_DateTime;
        private page_Watch page_Watch;
        private Page_Lunar page_Lunar;
        private Page_Count page_Count;
        private Page_Industry page_Industry;
        private Page_Background page_Background;
        private Page_Weather page_Weather;
        private ToolStripStatusLabel toolStripStatusLabelWeather;
        private ImageList imageList1;
        private ToolStripStatusLabel toolStripStatusLabelUpdate;

        /// <summary>
        /// Holds toolStrip1, the main toolbar with file, add-content, delete, configuration, Wi-Fi,
        /// U-disk and send buttons.
        /// </summary>
        private Panel panelMenu;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonNew;
        private ToolStripButton toolStripButtonOpen;
        private ToolStripButton toolStripButtonSave;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonProgram;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripButtonSubtitle;
        private ToolStripButton toolStripButtonRichtext;
        private ToolStripButton toolStripButtonMagic;
        private ToolStripButton toolStripButtonBackG;
        private ToolStripButton toolStripButtonDateTime;
        private ToolStripButton toolStripButtonWatch;
        private ToolStripButton toolStripButtonLunar;
        private ToolStripButton toolStripButtonCount;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonWeather;
        private ToolStripButton toolStripButtonIndustry;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonDelete;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButtonConfig;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButtonWifi;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButtonUdisk;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolStripButtonSend;

        /// <summary>
        /// The menu bar has File, Edit, configuration, advanced, language and Help menus; many of
        /// their items duplicate toolbar buttons and context-menu entries as separate objects.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem openDirtoolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitAppToolStripMenuItem;

        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem programToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripMenuItem subtitleToolStripMenuItem;
        private ToolStripMenuItem richtextToolStripMenuItem;
        private ToolStripMenuItem magicToolStripMenuItem;
        private ToolStripMenuItem backGToolStripMenuItem;
        private ToolStripMenuItem dateTimeToolStripMenuItem;
        private ToolStripMenuItem watchToolStripMenuItem;
        private ToolStripMenuItem lunarToolStripMenuItem;
        private ToolStripMenuItem countToolStripMenuItem;
        private ToolStripMenuItem weatherToolStripMenuItem;
        private ToolStripMenuItem industryToolStripMenuItem;
        private ToolStripMenuItem configToolStripMenuItem;
        private ToolStripMenuItem screenConfigToolStripMenuItem;
        private ToolStripMenuItem iPConfigToolStripMenuItem;
        private ToolStripMenuItem showCommDataToolStripMenuItem;
        private ToolStripMenuItem advanceToolStripMenuItem;
        private ToolStripMenuItem verifyTimeToolStripMenuItem;
        private ToolStripMenuItem openScreenToolStripMenuItem;
        private ToolStripMenuItem closeScreenToolStripMenuItem;
        private ToolStripMenuItem adjustBrightnessToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem powerPeriodToolStripMenuItem;
        private ToolStripMenuItem brightnessPeriodToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem inquiryProductToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem wifiManageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripMenuItem startServertoolStripMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem productEditToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem uplaySendToolStripMenuItem;
        private ToolStripMenuItem systemConfigToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem autoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator21;
        /// <summary>
        /// Language choices; autoToolStripMenuItem sits above these, separated from them by
        /// toolStripSeparator21, and the Russian, Korean, Japanese and German items are declared
        /// further down in the list.
        /// </summary>
        private ToolStripMenuItem simleChineseToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem traditionalChineseToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem manualToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem firewareToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem downloadtoolStripMenuItem;
        private ToolStripMenuItem suggestionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Holds toolStrip2, with alignment and sizing buttons (left, right, top, bottom, width,
        /// height, full), start and stop, and zoom in and out.
        /// </summary>
        private Panel panelTools;
        private SplitContainer splitContainer5;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButtonLeft;
        private ToolStripButton toolStripButtonRight;
        private ToolStripButton toolStripButtonTop;
        private ToolStripButton toolStripButtonBottom;
        private ToolStripButton toolStripButtonWidth;
        private ToolStripButton toolStripButtonHeight;
        private ToolStripButton toolStripButtonFull;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton toolStripButtonStart;
        private ToolStripButton toolStripButtonStop;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton toolStripButtonZoomIn;
        private ToolStripButton toolStripButtonZoomOut;
        private SplitContainer splitContainer6;
        /// <summary>
        /// Adjustment toolbar: up and down and stretch and press button pairs, each with a label
        /// between them, plus a page button.
        /// </summary>
        private ToolStrip toolStripAdjust;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripButton toolStripButtonUp;
        private ToolStripLabel toolStripLabelUpDown;
        private ToolStripButton toolStripButtonDown;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripButton toolStripButtonStretch;
        private ToolStripLabel toolStripLabelStretch;
        private ToolStripButton toolStripButtonPress;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripButton toolStripButtonPage;
        private ToolStripSeparator toolStripSeparator27;
        private Navigator navigator1;
        private ToolStripMenuItem russianToolStripMenuItem;
        private ToolStripMenuItem koreanToolStripMenuItem;
        private ToolStripMenuItem japaneseToolStripMenuItem;
        private ToolStripMenuItem germanToolStripMenuItem;

        /// <summary>
        /// Internal static, so all four channels are shared across every Form1 instance and
        /// reachable from other types in the assembly; each stays null until something assigns it,
        /// so callers must check or assign first.
        /// </summary>
        internal static SerialportCommunication serialPortComm = null;
        internal static UdpclientCommunication UdpClientComm = null;
        internal static TcpServerCommunication TcpServerComm = null;
        internal static TcpClientCommunication TcpClientComm = null;
        /// <summary>
        /// Static and initially null like the channels, so one log is shared by every user of the
        /// form class.
        /// </summary>
        internal static CommunicationLog CommLog = null;
        /// <summary>
        /// Per instance and null until the communication-data window is created, so code showing it
        /// must create it on first use.
        /// </summary>
        private FormShowCommData commDataForm = null;
        /// <summary>
        /// Static, so card operations share one object across all instances; it stays null until
        /// assigned.
        /// </summary>
        internal static CardFunctions cardFunctions = null;
        /// <summary>
        /// Public field, so other code can read or replace the screen model directly without going
        /// through any property logic.
        /// </summary>
        public LEDScreen ledScreen = null;
        /// <summary>
        /// Null until loaded; any indexing into it must wait until the array has been assigned.
        /// </summary>
        private S_Effects[] effectAll = null;
        /// <summary>
        /// Static Wi-Fi manager shared across instances; null until assigned.
        /// </summary>
        internal static WifiManager WifiMgr = null;
        /// <summary>
        /// Created by a field initializer, which runs before any constructor body, so the clipboard
        /// object exists before the form's controls are built.
        /// </summary>
        private S_Clipbord clipbord = new S_Clipbord();
        /// <summary>
        /// The field has the same name as its type; C# lets PackFileHelper.X bind to the instance
        /// field or to a static member of the type, depending on which kind of member X is.
        /// </summary>
        private PackFileHelper PackFileHelper = new PackFileHelper();
        /// <summary>
        /// Static and null at start, so one value is shared by every instance of the form.
        /// </summary>
        private static ContextMenuStrip bz = null;

        /// <summary>
        /// Standard dispose pattern: disposing is true for an explicit Dispose call and false when
        /// run from a finalizer, where managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose are the components released, and only if the container
            // was created; the null check avoids a NullReferenceException when the form held no
            // such components.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs in both cases and last, so the components are released before the base form
            // frees its window handle and child controls.
            base.Dispose(disposing);
        }

    }
}
