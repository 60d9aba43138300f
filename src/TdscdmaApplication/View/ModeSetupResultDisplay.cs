/*
 * A WinForms control that lays out a label grid of 5 columns by 17 rows and fills it from named
 * parameters in an IDataDictionary. The constructor creates the labels, files them into
 * m_LabelsChannelConfig by column and row, and looks up the parameter arrays once. RefreshData
 * reads the current page number on each call. Page 0 shows 16 spreading-factor-16 rows, and page 1
 * shows 15 rows for spreading factors 8, 4, 2 and 1. Active channels are drawn light green with
 * their midamble shift and phase, and inactive ones are drawn gray with dashes.
 * getChanConfigString builds a status prefix plus a modulation name from flags.
 */
using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Graph;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Keysight.SA.Data;
using System.Drawing;

namespace Agilent.SA.TdscdmaApplication.View
{
    public class ModeSetupResultDisplay : MetricsDisplayBase
    {
        #region Private members
        /// <summary>
        /// Title label placed centred above the grid, with a larger font than the column headers.
        /// </summary>
        private Label label23;
        /// <summary>
        /// Designer container; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        //data
        private IDataDictionary m_data;
        /// <summary>
        /// Modulation codes per code channel. RefreshData casts each element's Value to int and
        /// maps 1 to 4 to QPSK, 8PSK, 16QAM and 64QAM; any other code, including 0, shows AUTO.
        /// </summary>
        IEnumParameterArray m_modFormatArray;
        /// <summary>
        /// Per-channel on/off flags. Each flag decides whether a grid row is drawn as active
        /// (green, values shown) or inactive (gray, dashes, OFF).
        /// </summary>
        IBooleanParameterArray m_codeChanActiveArray;
        /// <summary>
        /// Midamble shift per channel; it is read only for channels whose status flag is true.
        /// </summary>
        IIntParameterArray m_midambleShiftArray;
        /// <summary>
        /// Single flag. When true, every active row's phase column shows AUTO and
        /// m_phaseRotateArray is not read for it.
        /// </summary>
        IBooleanParameter m_phaseShiftDetection;
        /// <summary>
        /// Phase per channel, shown with two decimals and a degree sign when phase shift detection
        /// is off.
        /// </summary>
        IDoubleParameterArray m_phaseRotateArray;
        /// <summary>
        /// Each lblCCRR name gives its place in the grid: the first two digits are the column (x
        /// 57, 165, 321, 663 or 487 for columns 0 to 4) and the last two are the row (row 0 is the
        /// header at y 48, and rows 1 to 16 start at y 90 with 30 px steps). For example, lbl0104
        /// sits at (165, 180).
        /// </summary>
        private Label lbl0000;
        private Label lbl0100;
        private Label lbl0200;
        private Label lbl0001;
        private Label lbl0101;
        private Label lbl0201;
        private Label lbl0202;
        private Label lbl0102;
        private Label lbl0002;
        private Label lbl0104;
        private Label lbl0004;
        private Label lbl0103;
        private Label lbl0003;
        private Label lbl0108;
        private Label lbl0008;
        private Label lbl0107;
        private Label lbl0007;
        private Label lbl0106;
        private Label lbl0006;
        private Label lbl0105;
        private Label lbl0005;
        private Label lbl0112;
        private Label lbl0012;
        private Label lbl0111;
        private Label lbl0011;
        private Label lbl0110;
        private Label lbl0010;
        private Label lbl0109;
        private Label lbl0009;
        private Label lbl0116;
        private Label lbl0016;
        private Label lbl0115;
        private Label lbl0015;
        private Label lbl0114;
        private Label lbl0014;
        private Label lbl0113;
        private Label lbl0013;
        private Label lbl0300;
        private Label lbl0301;
        private Label lbl0302;
        private Label lbl0304;
        private Label lbl0204;
        private Label lbl0303;
        private Label lbl0203;
        private Label lbl0308;
        private Label lbl0208;
        private Label lbl0307;
        private Label lbl0207;
        private Label lbl0306;
        private Label lbl0206;
        private Label lbl0305;
        private Label lbl0205;
        private Label lbl0312;
        private Label lbl0212;
        private Label lbl0311;
        private Label lbl0211;
        private Label lbl0310;
        private Label lbl0210;
        private Label lbl0309;
        private Label lbl0209;
        private Label lbl0316;
        private Label lbl0216;
        private Label lbl0315;
        private Label lbl0215;
        private Label lbl0314;
        private Label lbl0214;
        private Label lbl0313;
        private Label lbl0213;
        private Label lbl0416;
        private Label lbl0415;
        private Label lbl0414;
        private Label lbl0413;
        private Label lbl0412;
        private Label lbl0411;
        private Label lbl0410;
        private Label lbl0409;
        private Label lbl0408;
        private Label lbl0407;
        private Label lbl0406;
        private Label lbl0405;
        private Label lbl0404;
        private Label lbl0403;
        private Label lbl0402;
        private Label lbl0401;
        private Label lbl0400;
        //
        private Label[,] m_LabelsChannelConfig = new Label[5, 17];     //0) SF.CH 1) Modu Format; 2) Midamble Shift; 3) Status; 4) Phase Shift

        #endregion

        #region Public properties
        /// <summary>
        /// Returns the same array the control fills, not a copy, so callers can change label text
        /// and colours directly. Index it as [column, row] with column 0 to 4 and row 0 to 16,
        /// where row 0 holds the headers.
        /// </summary>
        public Label[,] LabelsChannelConfig
        {
            get { return m_LabelsChannelConfig; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The dictionary is kept so RefreshData can look up the page number on every call. The
        /// other parameters are resolved once here, so replacing a dictionary entry later is not
        /// seen by this control.
        /// </summary>
        public ModeSetupResultDisplay(IDataDictionary data)
        {
            // save off the data
            m_data = data;

            // Must run before initialLabels, because the label fields are null until this creates
            // them and the grid would otherwise be filled with nulls.
            InitializeComponent();

            // Fills m_LabelsChannelConfig from the label fields just created.
            initialLabels();
            // Each lookup uses 'as', so an entry of a different type leaves the field null.
            // RefreshData then returns early if any of the four array fields is null.
            m_modFormatArray = m_data["Mod Format Array"] as IEnumParameterArray;
            m_codeChanActiveArray = m_data["Code Channel Status Array"] as IBooleanParameterArray;
            m_midambleShiftArray = m_data["Midamble Shift Array"] as IIntParameterArray;
            m_phaseShiftDetection = m_data["Phase Shift Detection"] as IBooleanParameter;
            m_phaseRotateArray = m_data["Phase Shift Array"] as IDoubleParameterArray;
        }
        #endregion
    
        #region IDispose Interface
        /// <summary>
        /// Standard WinForms dispose pattern. The designer container is released here, and the base
        /// call handles the control itself, including the labels in its Controls collection.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Clean up any resources being used.
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer-generated layout. It creates the 85 grid labels plus the title label, and gives
        /// header row 0 a 14.25 pt bold font in a light pink colour. Data rows use a 12 pt bold
        /// white font, with the modulation column preset to AUTO, the status column preset to OFF
        /// and the other cells blank. Layout is suspended while all labels are added to Controls,
        /// the control is sized 840 by 624 on a ControlText background, and Load is wired to
        /// ModeSetupResultDisplay_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl0000 = new System.Windows.Forms.Label();
            this.lbl0100 = new System.Windows.Forms.Label();
            this.lbl0200 = new System.Windows.Forms.Label();
            this.lbl0300 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lbl0001 = new System.Windows.Forms.Label();
            this.lbl0101 = new System.Windows.Forms.Label();
            this.lbl0201 = new System.Windows.Forms.Label();
            this.lbl0301 = new System.Windows.Forms.Label();
            this.lbl0302 = new System.Windows.Forms.Label();
            this.lbl0202 = new System.Windows.Forms.Label();
            this.lbl0102 = new System.Windows.Forms.Label();
            this.lbl0002 = new System.Windows.Forms.Label();
            this.lbl0304 = new System.Windows.Forms.Label();
            this.lbl0204 = new System.Windows.Forms.Label();
            this.lbl0104 = new System.Windows.Forms.Label();
            this.lbl0004 = new System.Windows.Forms.Label();
            this.lbl0303 = new System.Windows.Forms.Label();
            this.lbl0203 = new System.Windows.Forms.Label();
            this.lbl0103 = new System.Windows.Forms.Label();
            this.lbl0003 = new System.Windows.Forms.Label();
            this.lbl0308 = new System.Windows.Forms.Label();
            this.lbl0208 = new System.Windows.Forms.Label();
            this.lbl0108 = new System.Windows.Forms.Label();
            this.lbl0008 = new System.Windows.Forms.Label();
            this.lbl0307 = new System.Windows.Forms.Label();
            this.lbl0207 = new System.Windows.Forms.Label();
            this.lbl0107 = new System.Windows.Forms.Label();
            this.lbl0007 = new System.Windows.Forms.Label();
            this.lbl0306 = new System.Windows.Forms.Label();
            this.lbl0206 = new System.Windows.Forms.Label();
            this.lbl0106 = new System.Windows.Forms.Label();
            this.lbl0006 = new System.Windows.Forms.Label();
            this.lbl0305 = new System.Windows.Forms.Label();
            this.lbl0205 = new System.Windows.Forms.Label();
            this.lbl0105 = new System.Windows.Forms.Label();
            this.lbl0005 = new System.Windows.Forms.Label();
            this.lbl0312 = new System.Windows.Forms.Label();
            this.lbl0212 = new System.Windows.Forms.Label();
            this.lbl0112 = new System.Windows.Forms.Label();
            this.lbl0012 = new System.Windows.Forms.Label();
            this.lbl0311 = new System.Windows.Forms.Label();
            this.lbl0211 = new System.Windows.Forms.Label();
            this.lbl0111 = new System.Windows.Forms.Label();
            this.lbl0011 = new System.Windows.Forms.Label();
            this.lbl0310 = new System.Windows.Forms.Label();
            this.lbl0210 = new System.Windows.Forms.Label();
            this.lbl0110 = new System.Windows.Forms.Label();
            this.lbl0010 = new System.Windows.Forms.Label();
            this.lbl0309 = new System.Windows.Forms.Label();
            this.lbl0209 = new System.Windows.Forms.Label();
            this.lbl0109 = new System.Windows.Forms.Label();
            this.lbl0009 = new System.Windows.Forms.Label();
            this.lbl0316 = new System.Windows.Forms.Label();
            this.lbl0216 = new System.Windows.Forms.Label();
            this.lbl0116 = new System.Windows.Forms.Label();
            this.lbl0016 = new System.Windows.Forms.Label();
            this.lbl0315 = new System.Windows.Forms.Label();
            this.lbl0215 = new System.Windows.Forms.Label();
            this.lbl0115 = new System.Windows.Forms.Label();
            this.lbl0015 = new System.Windows.Forms.Label();
            this.lbl0314 = new System.Windows.Forms.Label();
            this.lbl0214 = new System.Windows.Forms.Label();
            this.lbl0114 = new System.Windows.Forms.Label();
            this.lbl0014 = new System.Windows.Forms.Label();
            this.lbl0313 = new System.Windows.Forms.Label();
            this.lbl0213 = new System.Windows.Forms.Label();
            this.lbl0113 = new System.Windows.Forms.Label();
            this.lbl0013 = new System.Windows.Forms.Label();
            this.lbl0416 = new System.Windows.Forms.Label();
            this.lbl0415 = new System.Windows.Forms.Label();
            this.lbl0414 = new System.Windows.Forms.Label();
            this.lbl0413 = new System.Windows.Forms.Label();
            this.lbl0412 = new System.Windows.Forms.Label();
            this.lbl0411 = new System.Windows.Forms.Label();
            this.lbl0410 = new System.Windows.Forms.Label();
            this.lbl0409 = new System.Windows.Forms.Label();
            this.lbl0408 = new System.Windows.Forms.Label();
            this.lbl0407 = new System.Windows.Forms.Label();
            this.lbl0406 = new System.Windows.Forms.Label();
            this.lbl0405 = new System.Windows.Forms.Label();
            this.lbl0404 = new System.Windows.Forms.Label();
            this.lbl0403 = new System.Windows.Forms.Label();
            this.lbl0402 = new System.Windows.Forms.Label();
            this.lbl0401 = new System.Windows.Forms.Label();
            this.lbl0400 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl0000
            // 
            this.lbl0000.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0000.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lbl0000.Location = new System.Drawing.Point(57, 48);
            this.lbl0000.Name = "lbl0000";
            this.lbl0000.Size = new System.Drawing.Size(88, 24);
            this.lbl0000.TabIndex = 3;
            this.lbl0000.Text = "SF.CH";
            this.lbl0000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0100
            // 
            this.lbl0100.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0100.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lbl0100.Location = new System.Drawing.Point(165, 48);
            this.lbl0100.Name = "lbl0100";
            this.lbl0100.Size = new System.Drawing.Size(138, 24);
            this.lbl0100.TabIndex = 4;
            this.lbl0100.Text = "Modu Format";
            this.lbl0100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0200
            // 
            this.lbl0200.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0200.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lbl0200.Location = new System.Drawing.Point(321, 48);
            this.lbl0200.Name = "lbl0200";
            this.lbl0200.Size = new System.Drawing.Size(150, 24);
            this.lbl0200.TabIndex = 5;
            this.lbl0200.Text = "Midamble Shift";
            this.lbl0200.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0300
            // 
            this.lbl0300.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0300.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lbl0300.Location = new System.Drawing.Point(663, 48);
            this.lbl0300.Name = "lbl0300";
            this.lbl0300.Size = new System.Drawing.Size(88, 24);
            this.lbl0300.TabIndex = 6;
            this.lbl0300.Text = "Status";
            this.lbl0300.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label23.Location = new System.Drawing.Point(272, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(296, 32);
            this.label23.TabIndex = 23;
            this.label23.Text = "Channel Configuration";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0001
            // 
            this.lbl0001.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0001.ForeColor = System.Drawing.Color.White;
            this.lbl0001.Location = new System.Drawing.Point(57, 90);
            this.lbl0001.Name = "lbl0001";
            this.lbl0001.Size = new System.Drawing.Size(88, 16);
            this.lbl0001.TabIndex = 24;
            this.lbl0001.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0101
            // 
            this.lbl0101.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0101.ForeColor = System.Drawing.Color.White;
            this.lbl0101.Location = new System.Drawing.Point(165, 90);
            this.lbl0101.Name = "lbl0101";
            this.lbl0101.Size = new System.Drawing.Size(138, 16);
            this.lbl0101.TabIndex = 25;
            this.lbl0101.Text = "AUTO";
            this.lbl0101.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0201
            // 
            this.lbl0201.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0201.ForeColor = System.Drawing.Color.White;
            this.lbl0201.Location = new System.Drawing.Point(321, 90);
            this.lbl0201.Name = "lbl0201";
            this.lbl0201.Size = new System.Drawing.Size(150, 16);
            this.lbl0201.TabIndex = 26;
            this.lbl0201.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0301
            // 
            this.lbl0301.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0301.ForeColor = System.Drawing.Color.White;
            this.lbl0301.Location = new System.Drawing.Point(663, 90);
            this.lbl0301.Name = "lbl0301";
            this.lbl0301.Size = new System.Drawing.Size(88, 16);
            this.lbl0301.TabIndex = 27;
            this.lbl0301.Text = "OFF";
            this.lbl0301.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0302
            // 
            this.lbl0302.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0302.ForeColor = System.Drawing.Color.White;
            this.lbl0302.Location = new System.Drawing.Point(663, 120);
            this.lbl0302.Name = "lbl0302";
            this.lbl0302.Size = new System.Drawing.Size(88, 16);
            this.lbl0302.TabIndex = 32;
            this.lbl0302.Text = "OFF";
            this.lbl0302.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0202
            // 
            this.lbl0202.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0202.ForeColor = System.Drawing.Color.White;
            this.lbl0202.Location = new System.Drawing.Point(321, 120);
            this.lbl0202.Name = "lbl0202";
            this.lbl0202.Size = new System.Drawing.Size(150, 16);
            this.lbl0202.TabIndex = 31;
            this.lbl0202.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0102
            // 
            this.lbl0102.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0102.ForeColor = System.Drawing.Color.White;
            this.lbl0102.Location = new System.Drawing.Point(165, 120);
            this.lbl0102.Name = "lbl0102";
            this.lbl0102.Size = new System.Drawing.Size(138, 16);
            this.lbl0102.TabIndex = 30;
            this.lbl0102.Text = "AUTO";
            this.lbl0102.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0002
            // 
            this.lbl0002.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0002.ForeColor = System.Drawing.Color.White;
            this.lbl0002.Location = new System.Drawing.Point(57, 120);
            this.lbl0002.Name = "lbl0002";
            this.lbl0002.Size = new System.Drawing.Size(88, 16);
            this.lbl0002.TabIndex = 29;
            this.lbl0002.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0304
            // 
            this.lbl0304.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0304.ForeColor = System.Drawing.Color.White;
            this.lbl0304.Location = new System.Drawing.Point(663, 180);
            this.lbl0304.Name = "lbl0304";
            this.lbl0304.Size = new System.Drawing.Size(88, 16);
            this.lbl0304.TabIndex = 42;
            this.lbl0304.Text = "OFF";
            this.lbl0304.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0204
            // 
            this.lbl0204.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0204.ForeColor = System.Drawing.Color.White;
            this.lbl0204.Location = new System.Drawing.Point(321, 180);
            this.lbl0204.Name = "lbl0204";
            this.lbl0204.Size = new System.Drawing.Size(150, 16);
            this.lbl0204.TabIndex = 41;
            this.lbl0204.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0104
            // 
            this.lbl0104.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0104.ForeColor = System.Drawing.Color.White;
            this.lbl0104.Location = new System.Drawing.Point(165, 180);
            this.lbl0104.Name = "lbl0104";
            this.lbl0104.Size = new System.Drawing.Size(138, 16);
            this.lbl0104.TabIndex = 40;
            this.lbl0104.Text = "AUTO";
            this.lbl0104.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0004
            // 
            this.lbl0004.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0004.ForeColor = System.Drawing.Color.White;
            this.lbl0004.Location = new System.Drawing.Point(57, 180);
            this.lbl0004.Name = "lbl0004";
            this.lbl0004.Size = new System.Drawing.Size(88, 16);
            this.lbl0004.TabIndex = 39;
            this.lbl0004.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0303
            // 
            this.lbl0303.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0303.ForeColor = System.Drawing.Color.White;
            this.lbl0303.Location = new System.Drawing.Point(663, 150);
            this.lbl0303.Name = "lbl0303";
            this.lbl0303.Size = new System.Drawing.Size(88, 16);
            this.lbl0303.TabIndex = 37;
            this.lbl0303.Text = "OFF";
            this.lbl0303.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0203
            // 
            this.lbl0203.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0203.ForeColor = System.Drawing.Color.White;
            this.lbl0203.Location = new System.Drawing.Point(321, 150);
            this.lbl0203.Name = "lbl0203";
            this.lbl0203.Size = new System.Drawing.Size(150, 16);
            this.lbl0203.TabIndex = 36;
            this.lbl0203.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0103
            // 
            this.lbl0103.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0103.ForeColor = System.Drawing.Color.White;
            this.lbl0103.Location = new System.Drawing.Point(165, 150);
            this.lbl0103.Name = "lbl0103";
            this.lbl0103.Size = new System.Drawing.Size(138, 16);
            this.lbl0103.TabIndex = 35;
            this.lbl0103.Text = "AUTO";
            this.lbl0103.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0003
            // 
            this.lbl0003.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0003.ForeColor = System.Drawing.Color.White;
            this.lbl0003.Location = new System.Drawing.Point(57, 150);
            this.lbl0003.Name = "lbl0003";
            this.lbl0003.Size = new System.Drawing.Size(88, 16);
            this.lbl0003.TabIndex = 34;
            this.lbl0003.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0308
            // 
            this.lbl0308.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0308.ForeColor = System.Drawing.Color.White;
            this.lbl0308.Location = new System.Drawing.Point(663, 300);
            this.lbl0308.Name = "lbl0308";
            this.lbl0308.Size = new System.Drawing.Size(88, 16);
            this.lbl0308.TabIndex = 62;
            this.lbl0308.Text = "OFF";
            this.lbl0308.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0208
            // 
            this.lbl0208.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0208.ForeColor = System.Drawing.Color.White;
            this.lbl0208.Location = new System.Drawing.Point(321, 300);
            this.lbl0208.Name = "lbl0208";
            this.lbl0208.Size = new System.Drawing.Size(150, 16);
            this.lbl0208.TabIndex = 61;
            this.lbl0208.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0108
            // 
            this.lbl0108.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0108.ForeColor = System.Drawing.Color.White;
            this.lbl0108.Location = new System.Drawing.Point(165, 300);
            this.lbl0108.Name = "lbl0108";
            this.lbl0108.Size = new System.Drawing.Size(138, 16);
            this.lbl0108.TabIndex = 60;
            this.lbl0108.Text = "AUTO";
            this.lbl0108.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0008
            // 
            this.lbl0008.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0008.ForeColor = System.Drawing.Color.White;
            this.lbl0008.Location = new System.Drawing.Point(57, 300);
            this.lbl0008.Name = "lbl0008";
            this.lbl0008.Size = new System.Drawing.Size(88, 16);
            this.lbl0008.TabIndex = 59;
            this.lbl0008.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0307
            // 
            this.lbl0307.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0307.ForeColor = System.Drawing.Color.White;
            this.lbl0307.Location = new System.Drawing.Point(663, 270);
            this.lbl0307.Name = "lbl0307";
            this.lbl0307.Size = new System.Drawing.Size(88, 16);
            this.lbl0307.TabIndex = 57;
            this.lbl0307.Text = "OFF";
            this.lbl0307.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0207
            // 
            this.lbl0207.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0207.ForeColor = System.Drawing.Color.White;
            this.lbl0207.Location = new System.Drawing.Point(321, 270);
            this.lbl0207.Name = "lbl0207";
            this.lbl0207.Size = new System.Drawing.Size(150, 16);
            this.lbl0207.TabIndex = 56;
            this.lbl0207.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0107
            // 
            this.lbl0107.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0107.ForeColor = System.Drawing.Color.White;
            this.lbl0107.Location = new System.Drawing.Point(165, 270);
            this.lbl0107.Name = "lbl0107";
            this.lbl0107.Size = new System.Drawing.Size(138, 16);
            this.lbl0107.TabIndex = 55;
            this.lbl0107.Text = "AUTO";
            this.lbl0107.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0007
            // 
            this.lbl0007.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0007.ForeColor = System.Drawing.Color.White;
            this.lbl0007.Location = new System.Drawing.Point(57, 270);
            this.lbl0007.Name = "lbl0007";
            this.lbl0007.Size = new System.Drawing.Size(88, 16);
            this.lbl0007.TabIndex = 54;
            this.lbl0007.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0306
            // 
            this.lbl0306.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0306.ForeColor = System.Drawing.Color.White;
            this.lbl0306.Location = new System.Drawing.Point(663, 240);
            this.lbl0306.Name = "lbl0306";
            this.lbl0306.Size = new System.Drawing.Size(88, 16);
            this.lbl0306.TabIndex = 52;
            this.lbl0306.Text = "OFF";
            this.lbl0306.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0206
            // 
            this.lbl0206.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0206.ForeColor = System.Drawing.Color.White;
            this.lbl0206.Location = new System.Drawing.Point(321, 240);
            this.lbl0206.Name = "lbl0206";
            this.lbl0206.Size = new System.Drawing.Size(150, 16);
            this.lbl0206.TabIndex = 51;
            this.lbl0206.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0106
            // 
            this.lbl0106.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0106.ForeColor = System.Drawing.Color.White;
            this.lbl0106.Location = new System.Drawing.Point(165, 240);
            this.lbl0106.Name = "lbl0106";
            this.lbl0106.Size = new System.Drawing.Size(138, 16);
            this.lbl0106.TabIndex = 50;
            this.lbl0106.Text = "AUTO";
            this.lbl0106.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0006
            // 
            this.lbl0006.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0006.ForeColor = System.Drawing.Color.White;
            this.lbl0006.Location = new System.Drawing.Point(57, 240);
            this.lbl0006.Name = "lbl0006";
            this.lbl0006.Size = new System.Drawing.Size(88, 16);
            this.lbl0006.TabIndex = 49;
            this.lbl0006.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0305
            // 
            this.lbl0305.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0305.ForeColor = System.Drawing.Color.White;
            this.lbl0305.Location = new System.Drawing.Point(663, 210);
            this.lbl0305.Name = "lbl0305";
            this.lbl0305.Size = new System.Drawing.Size(88, 16);
            this.lbl0305.TabIndex = 47;
            this.lbl0305.Text = "OFF";
            this.lbl0305.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0205
            // 
            this.lbl0205.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0205.ForeColor = System.Drawing.Color.White;
            this.lbl0205.Location = new System.Drawing.Point(321, 210);
            this.lbl0205.Name = "lbl0205";
            this.lbl0205.Size = new System.Drawing.Size(150, 16);
            this.lbl0205.TabIndex = 46;
            this.lbl0205.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0105
            // 
            this.lbl0105.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0105.ForeColor = System.Drawing.Color.White;
            this.lbl0105.Location = new System.Drawing.Point(165, 210);
            this.lbl0105.Name = "lbl0105";
            this.lbl0105.Size = new System.Drawing.Size(138, 16);
            this.lbl0105.TabIndex = 45;
            this.lbl0105.Text = "AUTO";
            this.lbl0105.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0005
            // 
            this.lbl0005.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0005.ForeColor = System.Drawing.Color.White;
            this.lbl0005.Location = new System.Drawing.Point(57, 210);
            this.lbl0005.Name = "lbl0005";
            this.lbl0005.Size = new System.Drawing.Size(88, 16);
            this.lbl0005.TabIndex = 44;
            this.lbl0005.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0312
            // 
            this.lbl0312.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0312.ForeColor = System.Drawing.Color.White;
            this.lbl0312.Location = new System.Drawing.Point(663, 420);
            this.lbl0312.Name = "lbl0312";
            this.lbl0312.Size = new System.Drawing.Size(88, 16);
            this.lbl0312.TabIndex = 82;
            this.lbl0312.Text = "OFF";
            this.lbl0312.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0212
            // 
            this.lbl0212.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0212.ForeColor = System.Drawing.Color.White;
            this.lbl0212.Location = new System.Drawing.Point(321, 420);
            this.lbl0212.Name = "lbl0212";
            this.lbl0212.Size = new System.Drawing.Size(150, 16);
            this.lbl0212.TabIndex = 81;
            this.lbl0212.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0112
            // 
            this.lbl0112.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0112.ForeColor = System.Drawing.Color.White;
            this.lbl0112.Location = new System.Drawing.Point(165, 420);
            this.lbl0112.Name = "lbl0112";
            this.lbl0112.Size = new System.Drawing.Size(138, 16);
            this.lbl0112.TabIndex = 80;
            this.lbl0112.Text = "AUTO";
            this.lbl0112.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0012
            // 
            this.lbl0012.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0012.ForeColor = System.Drawing.Color.White;
            this.lbl0012.Location = new System.Drawing.Point(57, 420);
            this.lbl0012.Name = "lbl0012";
            this.lbl0012.Size = new System.Drawing.Size(88, 16);
            this.lbl0012.TabIndex = 79;
            this.lbl0012.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0311
            // 
            this.lbl0311.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0311.ForeColor = System.Drawing.Color.White;
            this.lbl0311.Location = new System.Drawing.Point(663, 390);
            this.lbl0311.Name = "lbl0311";
            this.lbl0311.Size = new System.Drawing.Size(88, 16);
            this.lbl0311.TabIndex = 77;
            this.lbl0311.Text = "OFF";
            this.lbl0311.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0211
            // 
            this.lbl0211.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0211.ForeColor = System.Drawing.Color.White;
            this.lbl0211.Location = new System.Drawing.Point(321, 390);
            this.lbl0211.Name = "lbl0211";
            this.lbl0211.Size = new System.Drawing.Size(150, 16);
            this.lbl0211.TabIndex = 76;
            this.lbl0211.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0111
            // 
            this.lbl0111.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0111.ForeColor = System.Drawing.Color.White;
            this.lbl0111.Location = new System.Drawing.Point(165, 390);
            this.lbl0111.Name = "lbl0111";
            this.lbl0111.Size = new System.Drawing.Size(138, 16);
            this.lbl0111.TabIndex = 75;
            this.lbl0111.Text = "AUTO";
            this.lbl0111.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0011
            // 
            this.lbl0011.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0011.ForeColor = System.Drawing.Color.White;
            this.lbl0011.Location = new System.Drawing.Point(57, 390);
            this.lbl0011.Name = "lbl0011";
            this.lbl0011.Size = new System.Drawing.Size(88, 16);
            this.lbl0011.TabIndex = 74;
            this.lbl0011.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0310
            // 
            this.lbl0310.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0310.ForeColor = System.Drawing.Color.White;
            this.lbl0310.Location = new System.Drawing.Point(663, 360);
            this.lbl0310.Name = "lbl0310";
            this.lbl0310.Size = new System.Drawing.Size(88, 16);
            this.lbl0310.TabIndex = 72;
            this.lbl0310.Text = "OFF";
            this.lbl0310.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0210
            // 
            this.lbl0210.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0210.ForeColor = System.Drawing.Color.White;
            this.lbl0210.Location = new System.Drawing.Point(321, 360);
            this.lbl0210.Name = "lbl0210";
            this.lbl0210.Size = new System.Drawing.Size(150, 16);
            this.lbl0210.TabIndex = 71;
            this.lbl0210.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0110
            // 
            this.lbl0110.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0110.ForeColor = System.Drawing.Color.White;
            this.lbl0110.Location = new System.Drawing.Point(165, 360);
            this.lbl0110.Name = "lbl0110";
            this.lbl0110.Size = new System.Drawing.Size(138, 16);
            this.lbl0110.TabIndex = 70;
            this.lbl0110.Text = "AUTO";
            this.lbl0110.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0010
            // 
            this.lbl0010.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0010.ForeColor = System.Drawing.Color.White;
            this.lbl0010.Location = new System.Drawing.Point(57, 360);
            this.lbl0010.Name = "lbl0010";
            this.lbl0010.Size = new System.Drawing.Size(88, 16);
            this.lbl0010.TabIndex = 69;
            this.lbl0010.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0309
            // 
            this.lbl0309.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0309.ForeColor = System.Drawing.Color.White;
            this.lbl0309.Location = new System.Drawing.Point(663, 330);
            this.lbl0309.Name = "lbl0309";
            this.lbl0309.Size = new System.Drawing.Size(88, 16);
            this.lbl0309.TabIndex = 67;
            this.lbl0309.Text = "OFF";
            this.lbl0309.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0209
            // 
            this.lbl0209.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0209.ForeColor = System.Drawing.Color.White;
            this.lbl0209.Location = new System.Drawing.Point(321, 330);
            this.lbl0209.Name = "lbl0209";
            this.lbl0209.Size = new System.Drawing.Size(150, 16);
            this.lbl0209.TabIndex = 66;
            this.lbl0209.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0109
            // 
            this.lbl0109.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0109.ForeColor = System.Drawing.Color.White;
            this.lbl0109.Location = new System.Drawing.Point(165, 330);
            this.lbl0109.Name = "lbl0109";
            this.lbl0109.Size = new System.Drawing.Size(138, 16);
            this.lbl0109.TabIndex = 65;
            this.lbl0109.Text = "AUTO";
            this.lbl0109.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0009
            // 
            this.lbl0009.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0009.ForeColor = System.Drawing.Color.White;
            this.lbl0009.Location = new System.Drawing.Point(57, 330);
            this.lbl0009.Name = "lbl0009";
            this.lbl0009.Size = new System.Drawing.Size(88, 16);
            this.lbl0009.TabIndex = 64;
            this.lbl0009.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0316
            // 
            this.lbl0316.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0316.ForeColor = System.Drawing.Color.White;
            this.lbl0316.Location = new System.Drawing.Point(663, 540);
            this.lbl0316.Name = "lbl0316";
            this.lbl0316.Size = new System.Drawing.Size(88, 16);
            this.lbl0316.TabIndex = 102;
            this.lbl0316.Text = "OFF";
            this.lbl0316.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0216
            // 
            this.lbl0216.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0216.ForeColor = System.Drawing.Color.White;
            this.lbl0216.Location = new System.Drawing.Point(321, 540);
            this.lbl0216.Name = "lbl0216";
            this.lbl0216.Size = new System.Drawing.Size(150, 16);
            this.lbl0216.TabIndex = 101;
            this.lbl0216.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0116
            // 
            this.lbl0116.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0116.ForeColor = System.Drawing.Color.White;
            this.lbl0116.Location = new System.Drawing.Point(165, 540);
            this.lbl0116.Name = "lbl0116";
            this.lbl0116.Size = new System.Drawing.Size(138, 16);
            this.lbl0116.TabIndex = 100;
            this.lbl0116.Text = "AUTO";
            this.lbl0116.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0016
            // 
            this.lbl0016.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0016.ForeColor = System.Drawing.Color.White;
            this.lbl0016.Location = new System.Drawing.Point(57, 540);
            this.lbl0016.Name = "lbl0016";
            this.lbl0016.Size = new System.Drawing.Size(88, 16);
            this.lbl0016.TabIndex = 99;
            this.lbl0016.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0315
            // 
            this.lbl0315.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0315.ForeColor = System.Drawing.Color.White;
            this.lbl0315.Location = new System.Drawing.Point(663, 510);
            this.lbl0315.Name = "lbl0315";
            this.lbl0315.Size = new System.Drawing.Size(88, 16);
            this.lbl0315.TabIndex = 97;
            this.lbl0315.Text = "OFF";
            this.lbl0315.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0215
            // 
            this.lbl0215.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0215.ForeColor = System.Drawing.Color.White;
            this.lbl0215.Location = new System.Drawing.Point(321, 510);
            this.lbl0215.Name = "lbl0215";
            this.lbl0215.Size = new System.Drawing.Size(150, 16);
            this.lbl0215.TabIndex = 96;
            this.lbl0215.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0115
            // 
            this.lbl0115.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0115.ForeColor = System.Drawing.Color.White;
            this.lbl0115.Location = new System.Drawing.Point(165, 510);
            this.lbl0115.Name = "lbl0115";
            this.lbl0115.Size = new System.Drawing.Size(138, 16);
            this.lbl0115.TabIndex = 95;
            this.lbl0115.Text = "AUTO";
            this.lbl0115.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0015
            // 
            this.lbl0015.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0015.ForeColor = System.Drawing.Color.White;
            this.lbl0015.Location = new System.Drawing.Point(57, 510);
            this.lbl0015.Name = "lbl0015";
            this.lbl0015.Size = new System.Drawing.Size(88, 16);
            this.lbl0015.TabIndex = 94;
            this.lbl0015.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0314
            // 
            this.lbl0314.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0314.ForeColor = System.Drawing.Color.White;
            this.lbl0314.Location = new System.Drawing.Point(663, 480);
            this.lbl0314.Name = "lbl0314";
            this.lbl0314.Size = new System.Drawing.Size(88, 16);
            this.lbl0314.TabIndex = 92;
            this.lbl0314.Text = "OFF";
            this.lbl0314.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0214
            // 
            this.lbl0214.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0214.ForeColor = System.Drawing.Color.White;
            this.lbl0214.Location = new System.Drawing.Point(321, 480);
            this.lbl0214.Name = "lbl0214";
            this.lbl0214.Size = new System.Drawing.Size(150, 16);
            this.lbl0214.TabIndex = 91;
            this.lbl0214.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0114
            // 
            this.lbl0114.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0114.ForeColor = System.Drawing.Color.White;
            this.lbl0114.Location = new System.Drawing.Point(165, 480);
            this.lbl0114.Name = "lbl0114";
            this.lbl0114.Size = new System.Drawing.Size(138, 16);
            this.lbl0114.TabIndex = 90;
            this.lbl0114.Text = "AUTO";
            this.lbl0114.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0014
            // 
            this.lbl0014.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0014.ForeColor = System.Drawing.Color.White;
            this.lbl0014.Location = new System.Drawing.Point(57, 480);
            this.lbl0014.Name = "lbl0014";
            this.lbl0014.Size = new System.Drawing.Size(90, 16);
            this.lbl0014.TabIndex = 89;
            this.lbl0014.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0313
            // 
            this.lbl0313.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0313.ForeColor = System.Drawing.Color.White;
            this.lbl0313.Location = new System.Drawing.Point(663, 450);
            this.lbl0313.Name = "lbl0313";
            this.lbl0313.Size = new System.Drawing.Size(88, 16);
            this.lbl0313.TabIndex = 87;
            this.lbl0313.Text = "OFF";
            this.lbl0313.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0213
            // 
            this.lbl0213.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0213.ForeColor = System.Drawing.Color.White;
            this.lbl0213.Location = new System.Drawing.Point(321, 450);
            this.lbl0213.Name = "lbl0213";
            this.lbl0213.Size = new System.Drawing.Size(150, 16);
            this.lbl0213.TabIndex = 86;
            this.lbl0213.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0113
            // 
            this.lbl0113.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0113.ForeColor = System.Drawing.Color.White;
            this.lbl0113.Location = new System.Drawing.Point(165, 450);
            this.lbl0113.Name = "lbl0113";
            this.lbl0113.Size = new System.Drawing.Size(138, 16);
            this.lbl0113.TabIndex = 85;
            this.lbl0113.Text = "AUTO";
            this.lbl0113.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0013
            // 
            this.lbl0013.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0013.ForeColor = System.Drawing.Color.White;
            this.lbl0013.Location = new System.Drawing.Point(57, 450);
            this.lbl0013.Name = "lbl0013";
            this.lbl0013.Size = new System.Drawing.Size(88, 16);
            this.lbl0013.TabIndex = 84;
            this.lbl0013.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl0416
            // 
            this.lbl0416.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0416.ForeColor = System.Drawing.Color.White;
            this.lbl0416.Location = new System.Drawing.Point(487, 540);
            this.lbl0416.Name = "lbl0416";
            this.lbl0416.Size = new System.Drawing.Size(150, 16);
            this.lbl0416.TabIndex = 119;
            this.lbl0416.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0415
            // 
            this.lbl0415.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0415.ForeColor = System.Drawing.Color.White;
            this.lbl0415.Location = new System.Drawing.Point(487, 510);
            this.lbl0415.Name = "lbl0415";
            this.lbl0415.Size = new System.Drawing.Size(150, 16);
            this.lbl0415.TabIndex = 118;
            this.lbl0415.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0414
            // 
            this.lbl0414.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0414.ForeColor = System.Drawing.Color.White;
            this.lbl0414.Location = new System.Drawing.Point(487, 480);
            this.lbl0414.Name = "lbl0414";
            this.lbl0414.Size = new System.Drawing.Size(150, 16);
            this.lbl0414.TabIndex = 117;
            this.lbl0414.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0413
            // 
            this.lbl0413.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0413.ForeColor = System.Drawing.Color.White;
            this.lbl0413.Location = new System.Drawing.Point(487, 450);
            this.lbl0413.Name = "lbl0413";
            this.lbl0413.Size = new System.Drawing.Size(150, 16);
            this.lbl0413.TabIndex = 116;
            this.lbl0413.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0412
            // 
            this.lbl0412.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0412.ForeColor = System.Drawing.Color.White;
            this.lbl0412.Location = new System.Drawing.Point(487, 420);
            this.lbl0412.Name = "lbl0412";
            this.lbl0412.Size = new System.Drawing.Size(150, 16);
            this.lbl0412.TabIndex = 115;
            this.lbl0412.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0411
            // 
            this.lbl0411.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0411.ForeColor = System.Drawing.Color.White;
            this.lbl0411.Location = new System.Drawing.Point(487, 390);
            this.lbl0411.Name = "lbl0411";
            this.lbl0411.Size = new System.Drawing.Size(150, 16);
            this.lbl0411.TabIndex = 114;
            this.lbl0411.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0410
            // 
            this.lbl0410.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0410.ForeColor = System.Drawing.Color.White;
            this.lbl0410.Location = new System.Drawing.Point(487, 360);
            this.lbl0410.Name = "lbl0410";
            this.lbl0410.Size = new System.Drawing.Size(150, 16);
            this.lbl0410.TabIndex = 113;
            this.lbl0410.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0409
            // 
            this.lbl0409.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0409.ForeColor = System.Drawing.Color.White;
            this.lbl0409.Location = new System.Drawing.Point(487, 330);
            this.lbl0409.Name = "lbl0409";
            this.lbl0409.Size = new System.Drawing.Size(150, 16);
            this.lbl0409.TabIndex = 112;
            this.lbl0409.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0408
            // 
            this.lbl0408.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0408.ForeColor = System.Drawing.Color.White;
            this.lbl0408.Location = new System.Drawing.Point(487, 300);
            this.lbl0408.Name = "lbl0408";
            this.lbl0408.Size = new System.Drawing.Size(150, 16);
            this.lbl0408.TabIndex = 111;
            this.lbl0408.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0407
            // 
            this.lbl0407.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0407.ForeColor = System.Drawing.Color.White;
            this.lbl0407.Location = new System.Drawing.Point(487, 270);
            this.lbl0407.Name = "lbl0407";
            this.lbl0407.Size = new System.Drawing.Size(150, 16);
            this.lbl0407.TabIndex = 110;
            this.lbl0407.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0406
            // 
            this.lbl0406.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0406.ForeColor = System.Drawing.Color.White;
            this.lbl0406.Location = new System.Drawing.Point(487, 240);
            this.lbl0406.Name = "lbl0406";
            this.lbl0406.Size = new System.Drawing.Size(150, 16);
            this.lbl0406.TabIndex = 109;
            this.lbl0406.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0405
            // 
            this.lbl0405.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0405.ForeColor = System.Drawing.Color.White;
            this.lbl0405.Location = new System.Drawing.Point(487, 210);
            this.lbl0405.Name = "lbl0405";
            this.lbl0405.Size = new System.Drawing.Size(150, 16);
            this.lbl0405.TabIndex = 108;
            this.lbl0405.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0404
            // 
            this.lbl0404.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0404.ForeColor = System.Drawing.Color.White;
            this.lbl0404.Location = new System.Drawing.Point(487, 180);
            this.lbl0404.Name = "lbl0404";
            this.lbl0404.Size = new System.Drawing.Size(150, 16);
            this.lbl0404.TabIndex = 107;
            this.lbl0404.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0403
            // 
            this.lbl0403.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0403.ForeColor = System.Drawing.Color.White;
            this.lbl0403.Location = new System.Drawing.Point(487, 150);
            this.lbl0403.Name = "lbl0403";
            this.lbl0403.Size = new System.Drawing.Size(150, 16);
            this.lbl0403.TabIndex = 106;
            this.lbl0403.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0402
            // 
            this.lbl0402.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0402.ForeColor = System.Drawing.Color.White;
            this.lbl0402.Location = new System.Drawing.Point(487, 120);
            this.lbl0402.Name = "lbl0402";
            this.lbl0402.Size = new System.Drawing.Size(150, 16);
            this.lbl0402.TabIndex = 105;
            this.lbl0402.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0401
            // 
            this.lbl0401.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0401.ForeColor = System.Drawing.Color.White;
            this.lbl0401.Location = new System.Drawing.Point(487, 90);
            this.lbl0401.Name = "lbl0401";
            this.lbl0401.Size = new System.Drawing.Size(150, 16);
            this.lbl0401.TabIndex = 104;
            this.lbl0401.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0400
            // 
            this.lbl0400.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0400.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lbl0400.Location = new System.Drawing.Point(487, 48);
            this.lbl0400.Name = "lbl0400";
            this.lbl0400.Size = new System.Drawing.Size(150, 24);
            this.lbl0400.TabIndex = 103;
            this.lbl0400.Text = "Phase Shift";
            this.lbl0400.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ModeSetupResultDisplay
            // 
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.Controls.Add(this.lbl0416);
            this.Controls.Add(this.lbl0415);
            this.Controls.Add(this.lbl0414);
            this.Controls.Add(this.lbl0413);
            this.Controls.Add(this.lbl0412);
            this.Controls.Add(this.lbl0411);
            this.Controls.Add(this.lbl0410);
            this.Controls.Add(this.lbl0409);
            this.Controls.Add(this.lbl0408);
            this.Controls.Add(this.lbl0407);
            this.Controls.Add(this.lbl0406);
            this.Controls.Add(this.lbl0405);
            this.Controls.Add(this.lbl0404);
            this.Controls.Add(this.lbl0403);
            this.Controls.Add(this.lbl0402);
            this.Controls.Add(this.lbl0401);
            this.Controls.Add(this.lbl0400);
            this.Controls.Add(this.lbl0316);
            this.Controls.Add(this.lbl0216);
            this.Controls.Add(this.lbl0116);
            this.Controls.Add(this.lbl0016);
            this.Controls.Add(this.lbl0315);
            this.Controls.Add(this.lbl0215);
            this.Controls.Add(this.lbl0115);
            this.Controls.Add(this.lbl0015);
            this.Controls.Add(this.lbl0314);
            this.Controls.Add(this.lbl0214);
            this.Controls.Add(this.lbl0114);
            this.Controls.Add(this.lbl0014);
            this.Controls.Add(this.lbl0313);
            this.Controls.Add(this.lbl0213);
            this.Controls.Add(this.lbl0113);
            this.Controls.Add(this.lbl0013);
            this.Controls.Add(this.lbl0312);
            this.Controls.Add(this.lbl0212);
            this.Controls.Add(this.lbl0112);
            this.Controls.Add(this.lbl0012);
            this.Controls.Add(this.lbl0311);
            this.Controls.Add(this.lbl0211);
            this.Controls.Add(this.lbl0111);
            this.Controls.Add(this.lbl0011);
            this.Controls.Add(this.lbl0310);
            this.Controls.Add(this.lbl0210);
            this.Controls.Add(this.lbl0110);
            this.Controls.Add(this.lbl0010);
            this.Controls.Add(this.lbl0309);
            this.Controls.Add(this.lbl0209);
            this.Controls.Add(this.lbl0109);
            this.Controls.Add(this.lbl0009);
            this.Controls.Add(this.lbl0308);
            this.Controls.Add(this.lbl0208);
            this.Controls.Add(this.lbl0108);
            this.Controls.Add(this.lbl0008);
            this.Controls.Add(this.lbl0307);
            this.Controls.Add(this.lbl0207);
            this.Controls.Add(this.lbl0107);
            this.Controls.Add(this.lbl0007);
            this.Controls.Add(this.lbl0306);
            this.Controls.Add(this.lbl0206);
            this.Controls.Add(this.lbl0106);
            this.Controls.Add(this.lbl0006);
            this.Controls.Add(this.lbl0305);
            this.Controls.Add(this.lbl0205);
            this.Controls.Add(this.lbl0105);
            this.Controls.Add(this.lbl0005);
            this.Controls.Add(this.lbl0304);
            this.Controls.Add(this.lbl0204);
            this.Controls.Add(this.lbl0104);
            this.Controls.Add(this.lbl0004);
            this.Controls.Add(this.lbl0303);
            this.Controls.Add(this.lbl0203);
            this.Controls.Add(this.lbl0103);
            this.Controls.Add(this.lbl0003);
            this.Controls.Add(this.lbl0302);
            this.Controls.Add(this.lbl0202);
            this.Controls.Add(this.lbl0102);
            this.Controls.Add(this.lbl0002);
            this.Controls.Add(this.lbl0301);
            this.Controls.Add(this.lbl0201);
            this.Controls.Add(this.lbl0101);
            this.Controls.Add(this.lbl0001);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.lbl0300);
            this.Controls.Add(this.lbl0200);
            this.Controls.Add(this.lbl0100);
            this.Controls.Add(this.lbl0000);
            this.DirtyMarkerFont = new System.Drawing.Font("Arial", 30F);
            this.Name = "ModeSetupResultDisplay";
            this.Size = new System.Drawing.Size(840, 624);
            this.Load += new System.EventHandler(this.ModeSetupResultDisplay_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Wired to Load, but its body is empty, so showing the control does not refresh it. Labels
        /// keep their designer text until RefreshData is called.
        /// </summary>
        private void ModeSetupResultDisplay_Load(object sender, System.EventArgs e)
        {

        }
        #endregion;

        #region Private methods
        /// <summary>
        /// Puts each lblCCRR into m_LabelsChannelConfig[CC, RR], covering all 85 cells. Column 0
        /// holds the channel name, 1 the modulation, 2 the midamble shift, 3 the status and 4 the
        /// phase. Column 4 is drawn between columns 2 and 3 on screen, so array order differs from
        /// visual order.
        /// </summary>
        private void initialLabels()
        {
            m_LabelsChannelConfig[0, 0] = lbl0000;
            m_LabelsChannelConfig[0, 1] = lbl0001;
            m_LabelsChannelConfig[0, 2] = lbl0002;
            m_LabelsChannelConfig[0, 3] = lbl0003;
            m_LabelsChannelConfig[0, 4] = lbl0004;
            m_LabelsChannelConfig[0, 5] = lbl0005;
            m_LabelsChannelConfig[0, 6] = lbl0006;
            m_LabelsChannelConfig[0, 7] = lbl0007;
            m_LabelsChannelConfig[0, 8] = lbl0008;
            m_LabelsChannelConfig[0, 9] = lbl0009;
            m_LabelsChannelConfig[0, 10] = lbl0010;
            m_LabelsChannelConfig[0, 11] = lbl0011;
            m_LabelsChannelConfig[0, 12] = lbl0012;
            m_LabelsChannelConfig[0, 13] = lbl0013;
            m_LabelsChannelConfig[0, 14] = lbl0014;
            m_LabelsChannelConfig[0, 15] = lbl0015;
            m_LabelsChannelConfig[0, 16] = lbl0016;

            m_LabelsChannelConfig[1, 0] = lbl0100;
            m_LabelsChannelConfig[1, 1] = lbl0101;
            m_LabelsChannelConfig[1, 2] = lbl0102;
            m_LabelsChannelConfig[1, 3] = lbl0103;
            m_LabelsChannelConfig[1, 4] = lbl0104;
            m_LabelsChannelConfig[1, 5] = lbl0105;
            m_LabelsChannelConfig[1, 6] = lbl0106;
            m_LabelsChannelConfig[1, 7] = lbl0107;
            m_LabelsChannelConfig[1, 8] = lbl0108;
            m_LabelsChannelConfig[1, 9] = lbl0109;
            m_LabelsChannelConfig[1, 10] = lbl0110;
            m_LabelsChannelConfig[1, 11] = lbl0111;
            m_LabelsChannelConfig[1, 12] = lbl0112;
            m_LabelsChannelConfig[1, 13] = lbl0113;
            m_LabelsChannelConfig[1, 14] = lbl0114;
            m_LabelsChannelConfig[1, 15] = lbl0115;
            m_LabelsChannelConfig[1, 16] = lbl0116;

            m_LabelsChannelConfig[2, 0] = lbl0200;
            m_LabelsChannelConfig[2, 1] = lbl0201;
            m_LabelsChannelConfig[2, 2] = lbl0202;
            m_LabelsChannelConfig[2, 3] = lbl0203;
            m_LabelsChannelConfig[2, 4] = lbl0204;
            m_LabelsChannelConfig[2, 5] = lbl0205;
            m_LabelsChannelConfig[2, 6] = lbl0206;
            m_LabelsChannelConfig[2, 7] = lbl0207;
            m_LabelsChannelConfig[2, 8] = lbl0208;
            m_LabelsChannelConfig[2, 9] = lbl0209;
            m_LabelsChannelConfig[2, 10] = lbl0210;
            m_LabelsChannelConfig[2, 11] = lbl0211;
            m_LabelsChannelConfig[2, 12] = lbl0212;
            m_LabelsChannelConfig[2, 13] = lbl0213;
            m_LabelsChannelConfig[2, 14] = lbl0214;
            m_LabelsChannelConfig[2, 15] = lbl0215;
            m_LabelsChannelConfig[2, 16] = lbl0216;

            m_LabelsChannelConfig[3, 0] = lbl0300;
            m_LabelsChannelConfig[3, 1] = lbl0301;
            m_LabelsChannelConfig[3, 2] = lbl0302;
            m_LabelsChannelConfig[3, 3] = lbl0303;
            m_LabelsChannelConfig[3, 4] = lbl0304;
            m_LabelsChannelConfig[3, 5] = lbl0305;
            m_LabelsChannelConfig[3, 6] = lbl0306;
            m_LabelsChannelConfig[3, 7] = lbl0307;
            m_LabelsChannelConfig[3, 8] = lbl0308;
            m_LabelsChannelConfig[3, 9] = lbl0309;
            m_LabelsChannelConfig[3, 10] = lbl0310;
            m_LabelsChannelConfig[3, 11] = lbl0311;
            m_LabelsChannelConfig[3, 12] = lbl0312;
            m_LabelsChannelConfig[3, 13] = lbl0313;
            m_LabelsChannelConfig[3, 14] = lbl0314;
            m_LabelsChannelConfig[3, 15] = lbl0315;
            m_LabelsChannelConfig[3, 16] = lbl0316;

            m_LabelsChannelConfig[4, 0] = lbl0400;
            m_LabelsChannelConfig[4, 1] = lbl0401;
            m_LabelsChannelConfig[4, 2] = lbl0402;
            m_LabelsChannelConfig[4, 3] = lbl0403;
            m_LabelsChannelConfig[4, 4] = lbl0404;
            m_LabelsChannelConfig[4, 5] = lbl0405;
            m_LabelsChannelConfig[4, 6] = lbl0406;
            m_LabelsChannelConfig[4, 7] = lbl0407;
            m_LabelsChannelConfig[4, 8] = lbl0408;
            m_LabelsChannelConfig[4, 9] = lbl0409;
            m_LabelsChannelConfig[4, 10] = lbl0410;
            m_LabelsChannelConfig[4, 11] = lbl0411;
            m_LabelsChannelConfig[4, 12] = lbl0412;
            m_LabelsChannelConfig[4, 13] = lbl0413;
            m_LabelsChannelConfig[4, 14] = lbl0414;
            m_LabelsChannelConfig[4, 15] = lbl0415;
            m_LabelsChannelConfig[4, 16] = lbl0416;
        }

        /// <summary>
        /// Builds a status prefix followed by a modulation name. For example, intVal 3 with bHsdpa
        /// true, bModScheme false, bDetection false and bActive true gives "(+)16QAM".
        /// </summary>
        private string getChanConfigString(int intVal, bool bHsdpa, bool bModScheme, bool bDetection, bool bActive)
        {
            string strTmp = "";

            // Detection takes priority over the active flag: bDetection true gives "(*)" whatever
            // bActive is, and only with both false is the prefix "(-)".
            if (bDetection)
            {
                strTmp = "(*)";
            }
            else if (bActive)
            {
                strTmp = "(+)";
            }
            else
            {
                strTmp = "(-)";
            }

            // Without bHsdpa the name is always QPSK and intVal is ignored. With bHsdpa,
            // bModScheme true forces AUTO before intVal is looked at.
            if (!bHsdpa)
            {
                strTmp += "QPSK";
            }
            else if (bModScheme)
            {
                strTmp += "AUTO";
            }
            else
            {
                // Same code table RefreshData uses inline: 1 QPSK, 2 8PSK, 3 16QAM, 4 64QAM.
                switch (intVal)
                {
                    case 0:
                    // Shares the body of case 0, so negative values and values above 4 also give
                    // AUTO.
                    default:
                        strTmp += "AUTO";
                        break;
                    case 1:
                        strTmp += "QPSK";
                        break;
                    case 2:
                        strTmp += "8PSK";
                        break;
                    case 3:
                        strTmp += "16QAM";
                        break;
                    case 4:
                        strTmp += "64QAM";
                        break;

                }
            }
            return strTmp;
        }
        #endregion
        #region public methods
        public void RefreshData()
        {
            // Looked up on every call, unlike the arrays cached in the constructor, so a page
            // change in the dictionary takes effect at the next refresh.
            IIntParameter currentConfigPage = m_data["Current Channel Configuration Page"] as IIntParameter;
            // Only pages 0 and 1 have a layout. Any other value leaves every label exactly as the
            // last refresh left it.
            if ((currentConfigPage.Value != 0) && (currentConfigPage.Value != 1))
            {
                return;
            }
            // If any of the four parameter arrays was not found at construction, no label is
            // touched. The phase detection flag is not part of this check.
            if ((m_modFormatArray == null) || (m_codeChanActiveArray == null) || (m_midambleShiftArray == null) || (m_phaseRotateArray == null))
            {
                return;
            }

            //assign values
            //1) SF = 16
            if (currentConfigPage.Value == 0)
            {
                // Page 0: names rows 1 to 16 "16.0" through "16.15", one per code channel.
                for (int i = 0; i < 16; i++)
                {
                    m_LabelsChannelConfig[0, i + 1].Text = "16." + i.ToString();
                }

                for (int i = 0; i < 16; i++)
                {
                    // Row i+1 reads element 64+i, so row 1 uses index 64 and row 16 uses index 79.
                    // Every array must therefore hold at least 80 elements. The modulation text is
                    // written whether or not the channel is active; only its colour depends on
                    // status.
                    int modValue = (int)m_modFormatArray[64 + i].Value;
                    if (modValue == 1)
                    {
                        m_LabelsChannelConfig[1, i + 1].Text = "QPSK";
                    }
                    else if (modValue == 2)
                    {
                        m_LabelsChannelConfig[1, i + 1].Text = "8PSK";
                    }
                    else if (modValue == 3)
                    {
                        m_LabelsChannelConfig[1, i + 1].Text = "16QAM";
                    }
                    else if (modValue == 4)
                    {
                        m_LabelsChannelConfig[1, i + 1].Text = "64QAM";
                    }
                    else
                    {
                        m_LabelsChannelConfig[1, i + 1].Text = "AUTO";
                    }
                    // The status flag at the same index decides the rest of the row.
                    bool ccActive = m_codeChanActiveArray[64 + i].Value;
                    if (ccActive)
                    {
                        int midambleShift = m_midambleShiftArray[64 + i].Value;
                        m_LabelsChannelConfig[2, i + 1].Text = midambleShift.ToString();
                        // With detection on, the phase column shows AUTO and the phase array is
                        // not read for this row.
                        if (m_phaseShiftDetection.Value)
                        {
                            m_LabelsChannelConfig[4, i + 1].Text = "AUTO";
                        }
                        else
                        {
                            double phaseRotate = m_phaseRotateArray[64 + i].Value;
                            // "F2" rounds to two decimals using the current culture's separator,
                            // so 45.5 shows as "45.50°".
                            m_LabelsChannelConfig[4, i + 1].Text = phaseRotate.ToString("F2") + "°";
                        }                     

                        // The whole row, all five columns, turns light green to mark an active
                        // channel.
                        m_LabelsChannelConfig[3, i + 1].Text = "ON";
                        m_LabelsChannelConfig[0, i + 1].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[1, i + 1].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[2, i + 1].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[3, i + 1].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[4, i + 1].ForeColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        // Inactive rows blank the midamble and phase values with "-" and turn all
                        // five columns gray. The modulation text written above stays visible in
                        // gray.
                        m_LabelsChannelConfig[2, i + 1].Text = "-";
                        m_LabelsChannelConfig[4, i + 1].Text = "-";
                        m_LabelsChannelConfig[3, i + 1].Text = "OFF";
                        m_LabelsChannelConfig[0, i + 1].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[1, i + 1].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[2, i + 1].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[3, i + 1].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[4, i + 1].ForeColor = System.Drawing.Color.Gray;
                    }
                }
            }
            //2) ALL: SF = 1,2,4,8 
            else
            {
                // Page 1 uses only rows 1 to 15 (8 + 4 + 2 + 1), so row 16's text is cleared to
                // hide values left over from page 0. Its colour is not reset.
                this.m_LabelsChannelConfig[0, 16].Text = "";
                this.m_LabelsChannelConfig[1, 16].Text = "";
                this.m_LabelsChannelConfig[2, 16].Text = "";
                this.m_LabelsChannelConfig[3, 16].Text = "";
                this.m_LabelsChannelConfig[4, 16].Text = "";
                // Rows 1 to 8 are named "8.0" through "8.7".
                for (int i = 0; i < 8; i++)
                {
                    m_LabelsChannelConfig[0, i + 1].Text = "8." + i.ToString();
                }
                // Rows 9 to 12 are named "4.0" through "4.3".
                for (int i = 0; i < 4; i++)
                {
                    m_LabelsChannelConfig[0, i + 1 + 8].Text = "4." + i.ToString();
                }
                // Rows 13 and 14 are named "2.0" and "2.1".
                for (int i = 0; i < 2; i++)
                {
                    m_LabelsChannelConfig[0, i + 1 + 8 + 4].Text = "2." + i.ToString();
                }
                // Row 15 is named "1.0"; the loop runs once.
                for (int i = 0; i < 1; i++)
                {
                    m_LabelsChannelConfig[0, i + 1 + 8 + 4 + 2].Text = "1." + i.ToString();
                }

                for (int i = 0; i < 8; i++)
                {
                    // The spreading-factor-8 block reads elements 48 to 55 into rows 1 to 8.
                    // Across both pages the blocks start 16 elements apart: 64 for factor 16, 48
                    // for 8, 32 for 4, 16 for 2 and 0 for 1.
                    int modValue = (int)m_modFormatArray[48 + i].Value;
                    if (modValue == 1)
                    {
                        m_LabelsChannelConfig[1, i + 1].Text = "QPSK";
                    }
                    else if (modValue == 2)
                    {
                        m_LabelsChannelConfig[1, i + 1].Text = "8PSK";
                    }
                    else if (modValue == 3)
                    {
                        m_LabelsChannelConfig[1, i + 1].Text = "16QAM";
                    }
                    else if (modValue == 4)
                    {
                        m_LabelsChannelConfig[1, i + 1].Text = "64QAM";
                    }
                    else
                    {
                        m_LabelsChannelConfig[1, i + 1].Text = "AUTO";
                    }
                    // Same active and inactive handling as page 0, applied to this block's element
                    // index.
                    bool ccActive = m_codeChanActiveArray[48 + i].Value;
                    if (ccActive)
                    {
                        int midambleShift = m_midambleShiftArray[48 + i].Value;
                        m_LabelsChannelConfig[2, i + 1].Text = midambleShift.ToString();
                        if (m_phaseShiftDetection.Value)
                        {
                            m_LabelsChannelConfig[4, i + 1].Text = "AUTO";
                        }
                        else
                        {
                            double phaseRotate = m_phaseRotateArray[48 + i].Value;
                            // Same two-decimal degree format as page 0.
                            m_LabelsChannelConfig[4, i + 1].Text = phaseRotate.ToString("F2")+"°";
                        }

                        m_LabelsChannelConfig[3, i + 1].Text = "ON";
                        m_LabelsChannelConfig[0, i + 1].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[1, i + 1].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[2, i + 1].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[3, i + 1].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[4, i + 1].ForeColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        m_LabelsChannelConfig[2, i + 1].Text = "-";
                        m_LabelsChannelConfig[4, i + 1].Text = "-";
                        m_LabelsChannelConfig[3, i + 1].Text = "OFF";
                        m_LabelsChannelConfig[0, i + 1].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[1, i + 1].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[2, i + 1].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[3, i + 1].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[4, i + 1].ForeColor = System.Drawing.Color.Gray;
                    }
                }
                for (int i = 0; i < 4; i++)
                {
                    // The spreading-factor-4 block reads elements 32 to 35 into rows 9 to 12. For
                    // example, i = 2 reads index 34 into row 2+1+8 = 11, which is labelled "4.2".
                    int modValue = (int)m_modFormatArray[32 + i].Value;
                    if (modValue == 1)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8].Text = "QPSK";
                    }
                    else if (modValue == 2)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8].Text = "8PSK";
                    }
                    else if (modValue == 3)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8].Text = "16QAM";
                    }
                    else if (modValue == 4)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8].Text = "64QAM";
                    }
                    else
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8].Text = "AUTO";
                    }
                    // The status of element 32+i decides whether row i+9 is shown green with
                    // values or gray with dashes.
                    bool ccActive = m_codeChanActiveArray[32 + i].Value;
                    if (ccActive)
                    {
                        int midambleShift = m_midambleShiftArray[32 + i].Value;
                        m_LabelsChannelConfig[2, i + 1 + 8].Text = midambleShift.ToString();
                        if (m_phaseShiftDetection.Value)
                        {
                            m_LabelsChannelConfig[4, i + 1 + 8].Text = "AUTO";
                        }
                        else
                        {
                            double phaseRotate = m_phaseRotateArray[32 + i].Value;
                            // Same two-decimal degree format as page 0.
                            m_LabelsChannelConfig[4, i + 1 + 8].Text = phaseRotate.ToString("F2")+"°";
                        }

                        m_LabelsChannelConfig[3, i + 1 + 8].Text = "ON";
                        m_LabelsChannelConfig[0, i + 1 + 8].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[1, i + 1 + 8].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[2, i + 1 + 8].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[3, i + 1 + 8].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[4, i + 1 + 8].ForeColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        m_LabelsChannelConfig[2, i + 1 + 8].Text = "-";
                        m_LabelsChannelConfig[4, i + 1 + 8].Text = "-";
                        m_LabelsChannelConfig[3, i + 1 + 8].Text = "OFF";
                        m_LabelsChannelConfig[0, i + 1 + 8].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[1, i + 1 + 8].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[2, i + 1 + 8].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[3, i + 1 + 8].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[4, i + 1 + 8].ForeColor = System.Drawing.Color.Gray;
                    }
                }

                for (int i = 0; i < 2; i++)
                {
                    // The spreading-factor-2 block reads elements 16 and 17 into rows 13 and 14.
                    int modValue = (int)m_modFormatArray[16 + i].Value;
                    if (modValue == 1)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4].Text = "QPSK";
                    }
                    else if (modValue == 2)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4].Text = "8PSK";
                    }
                    else if (modValue == 3)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4].Text = "16QAM";
                    }
                    else if (modValue == 4)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4].Text = "64QAM";
                    }
                    else
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4].Text = "AUTO";
                    }
                    // The status of element 16+i decides whether row i+13 is shown green with
                    // values or gray with dashes.
                    bool ccActive = m_codeChanActiveArray[16 + i].Value;
                    if (ccActive)
                    {
                        int midambleShift = m_midambleShiftArray[16 + i].Value;
                        m_LabelsChannelConfig[2, i + 1 + 8 + 4].Text = midambleShift.ToString();
                        if (m_phaseShiftDetection.Value)
                        {
                            m_LabelsChannelConfig[4, i + 1 + 8 + 4].Text = "AUTO";
                        }
                        else
                        {
                            double phaseRotate = m_phaseRotateArray[16 + i].Value;
                            // Same two-decimal degree format as page 0.
                            m_LabelsChannelConfig[4, i + 1 + 8 + 4].Text = phaseRotate.ToString("F2")+"°";
                        }

                        m_LabelsChannelConfig[3, i + 1 + 8 + 4].Text = "ON";
                        m_LabelsChannelConfig[0, i + 1 + 8 + 4].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[2, i + 1 + 8 + 4].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[3, i + 1 + 8 + 4].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[4, i + 1 + 8 + 4].ForeColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        m_LabelsChannelConfig[2, i + 1 + 8 + 4].Text = "-";
                        m_LabelsChannelConfig[4, i + 1 + 8 + 4].Text = "-";
                        m_LabelsChannelConfig[3, i + 1 + 8 + 4].Text = "OFF";
                        m_LabelsChannelConfig[0, i + 1 + 8 + 4].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[2, i + 1 + 8 + 4].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[3, i + 1 + 8 + 4].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[4, i + 1 + 8 + 4].ForeColor = System.Drawing.Color.Gray;
                    }
                }

                for (int i = 0; i < 1; i++)
                {
                    // The single spreading-factor-1 channel reads element 0 into row 15.
                    int modValue = (int)m_modFormatArray[i].Value;
                    if (modValue == 1)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4 + 2].Text = "QPSK";
                    }
                    else if (modValue == 2)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4 + 2].Text = "8PSK";
                    }
                    else if (modValue == 3)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4 + 2].Text = "16QAM";
                    }
                    else if (modValue == 4)
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4 + 2].Text = "64QAM";
                    }
                    else
                    {
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4 + 2].Text = "AUTO";
                    }
                    // Element 0's status decides whether row 15 is shown green with values or gray
                    // with dashes.
                    bool ccActive = m_codeChanActiveArray[i].Value;
                    if (ccActive)
                    {
                        int midambleShift = m_midambleShiftArray[i].Value;
                        m_LabelsChannelConfig[2, i + 1 + 8 + 4 + 2].Text = midambleShift.ToString();
                        if (m_phaseShiftDetection.Value)
                        {
                            m_LabelsChannelConfig[4, i + 1 + 8 + 4 + 2].Text = "AUTO";
                        }
                        else
                        {
                            double phaseRotate = m_phaseRotateArray[i].Value;
                            // Same two-decimal degree format as page 0.
                            m_LabelsChannelConfig[4, i + 1 + 8 + 4 + 2].Text = phaseRotate.ToString("F2")+"°";
                        }

                        m_LabelsChannelConfig[3, i + 1 + 8 + 4 + 2].Text = "ON";
                        m_LabelsChannelConfig[0, i + 1 + 8 + 4 + 2].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4 + 2].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[2, i + 1 + 8 + 4 + 2].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[3, i + 1 + 8 + 4 + 2].ForeColor = System.Drawing.Color.LightGreen;
                        m_LabelsChannelConfig[4, i + 1 + 8 + 4 + 2].ForeColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        // Same inactive treatment as the other blocks: dashes, OFF, and a gray
                        // row.
                        m_LabelsChannelConfig[2, i + 1 + 8 + 4 + 2].Text = "-";
                        m_LabelsChannelConfig[4, i + 1 + 8 + 4 + 2].Text = "-";
                        m_LabelsChannelConfig[3, i + 1 + 8 + 4 + 2].Text = "OFF";
                        m_LabelsChannelConfig[0, i + 1 + 8 + 4 + 2].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[1, i + 1 + 8 + 4 + 2].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[2, i + 1 + 8 + 4 + 2].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[3, i + 1 + 8 + 4 + 2].ForeColor = System.Drawing.Color.Gray;
                        m_LabelsChannelConfig[4, i + 1 + 8 + 4 + 2].ForeColor = System.Drawing.Color.Gray;
                    }
                }
            }            
        }
        #endregion

    }
}
