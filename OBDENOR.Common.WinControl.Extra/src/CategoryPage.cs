/*
 * Hosts one CategoryPanel beneath a header button inside a user control. The constructor copies
 * the panel's header height, text, colors, font and image onto the button and subscribes to the
 * panel's matching change events, so later edits to the panel keep the button in step. The panel
 * is anchored on all sides, and its bounds are recomputed on creation, on resize and on header
 * height changes, so it fills the area below the header. Clicks and mouse-downs on the button are
 * re-raised as HeaderClick and HeaderMouseDown with this page as sender. The nested designer lets
 * the page be placed only inside a CategoryPageArea at design time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace OBDENOR.Common.WinControl.Extra
{
	/// <summary>
	/// Summary description for CategoryPage.
	/// </summary>
	[Designer(typeof(CategoryPage.CategoryPageDesigner))]
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
	internal class CategoryPage : UserControl
	{
		#region private member
		private System.Windows.Forms.Button buttonSelect;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private CategoryPanel panel;
		/// <summary>
		/// Reentrancy flag shared by both button handlers. While one of them is raising its event,
		/// a further click or mouse-down on the button is dropped instead of raising a nested
		/// event, including a click triggered from inside a handler through PerformHeaderClick.
		/// </summary>
		private bool isMoving;
		#endregion

		#region events
		public event EventHandler HeaderClick;
		public event MouseEventHandler HeaderMouseDown;
		public event EventHandler HeaderHeightChanged;
		#endregion

		#region ctor
		/// <summary>
		/// The panel's header values are read straight away, so it must be usable when passed in.
		/// InitializeComponent has to run before anything else because buttonSelect is created
		/// there.
		/// </summary>
		public CategoryPage(CategoryPanel panel)
		{
			this.panel = panel;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			isMoving = false;
			// Fiddle with properties of embedded panel.
			panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// The panel starts HeaderHeight below the top and is shorter by the same amount. For
			// example, a 200x300 client area with HeaderHeight 24 gives bounds at (0,24) with size
			// 200x276.
			panel.Bounds = new Rectangle(new Point(this.ClientRectangle.Left, this.ClientRectangle.Top + panel.HeaderHeight), new Size(this.ClientRectangle.Width, this.ClientRectangle.Height - panel.HeaderHeight));

			buttonSelect.Height = panel.HeaderHeight;
			buttonSelect.Text = panel.HeaderText;
			buttonSelect.ForeColor = panel.HeaderForeColor;
			buttonSelect.Font = panel.HeaderFont;
			buttonSelect.Image = panel.HeaderImage;
			buttonSelect.BackColor = panel.HeaderBackColor;
			// Listen to events.
			panel.HeaderHeightChanged += new EventHandler(OnCategoryPanelHeaderHeightChanged);
			panel.HeaderTextChanged += new EventHandler(OnCategoryPanelHeaderTextChanged);
			panel.HeaderForeColorChanged += new EventHandler(OnCategoryPanelHeaderForeColorChanged);
			panel.HeaderFontChanged += new EventHandler(OnCategoryPanelHeaderFontChanged);
			panel.HeaderImageChanged += new EventHandler(OnCategoryPanelHeaderImageChanged);
			panel.HeaderBackColorChanged +=new EventHandler(OnPanelHeaderBackColorChanged);
			// Add panel to control collection.
			this.Controls.Add(panel);
		}
		#endregion

		#region properties
		public CategoryPanel Panel
		{
			get{ return panel;}
		}
		#endregion
		#region public methods
		/// <summary>
		/// Simulates a button click, so HeaderClick is raised through the same guarded path as a
		/// user click.
		/// </summary>
		public void PerformHeaderClick()
		{
			buttonSelect.PerformClick();
		}
		#endregion

		private void OnResize(object sender, EventArgs e)
		{
			// Resize panel within our region.
			panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panel.Bounds = new Rectangle(new Point(this.ClientRectangle.Left, this.ClientRectangle.Top + panel.HeaderHeight), new Size(this.ClientRectangle.Width, this.ClientRectangle.Height - panel.HeaderHeight));
		}

		private void OnButtonSelectClick(object sender, EventArgs e)
		{
			if(!isMoving)
			{
				isMoving = true;
				// The panel is repainted before listeners are told of the click.
				panel.Refresh();
				if(this.HeaderClick != null)
				{
					HeaderClick(this, EventArgs.Empty);
				}
				isMoving = false;
			}

			
		}

		private void OnButtonSelectMouseDown(object sender, MouseEventArgs e)
		{
			if(!isMoving)
			{
				isMoving = true;
				if(this.HeaderMouseDown != null)
				{
					HeaderMouseDown(this, e);
				}
				isMoving = false;
			}

			
		}

		/// <summary>
		/// The button height and panel bounds are updated first, so the owner already sees the new
		/// layout when HeaderHeightChanged fires and it reorganizes.
		/// </summary>
		private void OnCategoryPanelHeaderHeightChanged(object sender, EventArgs e)
		{
			buttonSelect.Height = panel.HeaderHeight;
			// Resize panel within our region.
			panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panel.Bounds = new Rectangle(new Point(this.ClientRectangle.Left, this.ClientRectangle.Top + panel.HeaderHeight), new Size(this.ClientRectangle.Width, this.ClientRectangle.Height - panel.HeaderHeight));
			// Fire event to let control that owns us reorganize.
			if (HeaderHeightChanged != null)
				HeaderHeightChanged(this, EventArgs.Empty);
		}

		private void OnCategoryPanelHeaderTextChanged(object sender, EventArgs e)
		{
			buttonSelect.Text = panel.HeaderText;
		}

		private void OnCategoryPanelHeaderForeColorChanged(object sender, EventArgs e)
		{
			buttonSelect.ForeColor = panel.HeaderForeColor;
		}

		private void OnCategoryPanelHeaderFontChanged(object sender, EventArgs e)
		{
			buttonSelect.Font = panel.HeaderFont;
		}

		private void OnCategoryPanelHeaderImageChanged(object sender, EventArgs e)
		{
			buttonSelect.Image = panel.HeaderImage;
		}

		private void OnPanelHeaderBackColorChanged(object sender, EventArgs e)
		{
			buttonSelect.BackColor = panel.HeaderBackColor;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryPage));
			this.buttonSelect = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonSelect
			// 
			resources.ApplyResources(this.buttonSelect, "buttonSelect");
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Click += new System.EventHandler(this.OnButtonSelectClick);
			this.buttonSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnButtonSelectMouseDown);
			// 
			// CategoryPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonSelect);
			this.Name = "CategoryPage";
			this.Resize += new System.EventHandler(this.OnResize);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
		internal class CategoryPageDesigner : System.Windows.Forms.Design.ControlDesigner
		{
			public CategoryPageDesigner() : base()
			{

			}
			public override bool CanBeParentedTo(System.ComponentModel.Design.IDesigner parentDesigner)
			{
				bool canBeParented = false;
				// Only a parent whose designer is CategoryPageAreaDesigner is accepted; any other
				// designer, or null, is refused.
				if(parentDesigner is CategoryPageArea.CategoryPageAreaDesigner)
				{
					canBeParented = true;
				}
				return canBeParented;
			}
		}
	}
}
