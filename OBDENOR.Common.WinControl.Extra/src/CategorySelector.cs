/*
 * CategorySelector is a user control that stacks one CategoryPage per CategoryPanel inside a page
 * area inset by BorderEdgeMargins. Headers of the pages up to the active one sit at the top, the
 * headers after it sit at the bottom, and only the active page's panel is visible. Adding to or
 * removing from Panels creates or drops pages through the collection's after-change event, and
 * SetPagesBounds recomputes the layout after changes to panels, margins, border or header height.
 * Clicking a header raises a cancelable before event, slides the pages in between by
 * CategoryChangeSpeedLevel pixels per step, re-anchors them and raises the after event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using OBDENOR.Lib.Win32.API;

namespace OBDENOR.Common.WinControl.Extra
{
	[ToolboxBitmap(typeof(Panel))]
	[Designer(typeof(CategorySelector.CategorySelectorDesigner))]
	[DefaultProperty("Panels")]
	public partial class CategorySelector : UserControl
	{
		private const string indicateCategoryName = "表示";
		private const string actionCategoryName = "動作";
		private const string beforeSelectDescription = "カテゴリパネルの選択が変更される前に発生します。";
		private const string afterSelectDescription = "カテゴリパネルの選択が変更された後に発生します。";
		private const string borderStyleDescription = "境界線のスタイルを取得または設定します。";
		private const string edgeMarginDescription = "境界線までの隙間を取得又は設定します。";
		private const string panelsDescription = "カテゴリ選択コントロールのカテゴリパネルです。";
		private const string speedLevelDescription = "選択カテゴリ変更時のスピードのレベルを取得又は設定します。大きい程早くなります。";
		private const string borderStyleDefString = "Fixed3DPopup";
		private const string edgeMarginDefString = "2, 2, 2, 2";

		private const int defEdgeMargin = 2;

		/// <summary>
		/// Assigned in the constructor. Upper (top, left, right) pins stacked headers to the top,
		/// lower (bottom, left, right) pins them to the bottom, and full lets the active page take
		/// up any resize.
		/// </summary>
		private readonly AnchorStyles anchorUpper;
		private readonly AnchorStyles anchorLower;
		private readonly AnchorStyles anchorFull;

		private BorderStyleExt borderStyle;
		private EdgeMargins edgeMargins;
		private CategoryPanels panels;
		/// <summary>
		/// Pages in the order the panels were added, matching Panels. In the page area, each new
		/// page is moved to child index 0.
		/// </summary>
		private List<CategoryPage> pageList;
		/// <summary>
		/// Null only while no page exists or after a clear. The first page added becomes active.
		/// </summary>
		private CategoryPage activePage;
		/// <summary>
		/// Pixels moved per animation step, never below 1.
		/// </summary>
		private int speedLevel;

		#region イベント定義

		/// <summary>
		/// Backing delegates for the custom event accessors below.
		/// </summary>
		private CategoryChangeCancelEventHandler BeforeSelectPanelChangeEvent;
		private CategoryChangeEventHandler AfterSelectPanelChangeEvent;

		[Category(actionCategoryName)]
		[Description(beforeSelectDescription)]
		public event CategoryChangeCancelEventHandler BeforeSelectPanelChange
		{
			add {BeforeSelectPanelChangeEvent += value;}
			remove {BeforeSelectPanelChangeEvent -= value;}
		}

		[Category(actionCategoryName)]
		[Description(afterSelectDescription)]
		public event CategoryChangeEventHandler AfterSelectPanelChange
		{
			add {AfterSelectPanelChangeEvent += value;}
			remove {AfterSelectPanelChangeEvent -= value;}
		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private CategoryPageArea pageArea;

		public CategorySelector()
		{
			borderStyle = BorderStyleExt.Fixed3DPopup;
			edgeMargins = new EdgeMargins(defEdgeMargin);
			panels = new CategoryPanels();
			pageList = new List<CategoryPage>();
			// pageArea is created by InitializeComponent, so this call must come before
			// SetPagesBounds, which positions it. Subscribing to Panels here, before any designer
			// does, makes this handler create each page first.
			InitializeComponent();
			activePage = null;
			speedLevel = 1;
			const AnchorStyles full = AnchorStyles.Left | AnchorStyles.Right;
			const AnchorStyles upper = AnchorStyles.Top;
			const AnchorStyles lower = AnchorStyles.Bottom;
			anchorUpper = AnchorStyles.Top | full;
			anchorLower = AnchorStyles.Bottom | full;
			anchorFull = (upper | lower) | full;
			panels.AfterCollectionChange += new CollectionChangeEventHandler(OnPanelsAfterCollectionChange);
			SetPagesBounds();
		}

		#region 非表示化したプロパティの定義

		/// <summary>
		/// Hidden from the property grid and serialization, so the page area is not persisted.
		/// Panels are persisted through the Panels property instead.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Localizable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Control.ControlCollection Controls
		{
			get {return base.Controls;}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public new bool AutoScroll
		{
			// Scrolling is disabled and the scroll settings are fixed at zero, because the layout
			// assumes the page area fits the client area.
			get {return false;}
			set {}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public new Size AutoScrollMargin
		{
			get {return new Size(0, 0);}
			set {}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public new Size AutoScrollMinSize
		{
			get {return new Size(0, 0);}
			set {}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public new Point AutoScrollPosition
		{
			get {return new Point(0, 0);}
			set {}
		}

		#endregion

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public CategoryPanel SelectedPanel
		{
			get
			{
				// Null when no page is active.
				CategoryPanel result = null;
				if(activePage != null) result = activePage.Panel;
				return result;
			}
			set
			{
				if(value != null)
				{
					foreach(CategoryPage page in pageList)
					{
						if(page.Panel.Equals(value))
						{
							// Runs the normal header click, including the cancelable event and the
							// animation, which opens the page unless that event cancels. The click
							// does nothing while the page cannot be selected (e.g. before the
							// selector is shown), so activePage is then set here directly.
							page.PerformHeaderClick();
							if(!page.CanSelect) activePage = page;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Serialized so the chosen panel is restored after the panels load. The getter returns -1
		/// when no page is active.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Localizable(true)]
		[DefaultValue(-1)]
		public int SelectedIndex
		{
			get
			{
				int idx = -1;
				if(activePage != null) idx = panels.IndexOf(activePage.Panel);
				return idx;
			}
			set
			{
				CategoryPanel panel;
				// A value at or beyond Count is ignored, e.g. with 3 panels, setting 3 does
				// nothing.
				if(panels.Count > value)
				{
					panel = panels[value];
					foreach(CategoryPage page in pageList)
					{
						if(page.Panel.Equals(panel))
						{
							page.PerformHeaderClick();
							if(!page.CanSelect) activePage = page;
							break;
						}
					}
				}
			}
		}

		[Category(indicateCategoryName)]
		[Description(borderStyleDescription)]
		[DefaultValue(typeof(BorderStyleExt), borderStyleDefString)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Localizable(true)]
		public BorderStyleExt BorderStyle
		{
			get {return borderStyle;}
			set
			{
				if(!borderStyle.Equals(value))
				{
					borderStyle = value;
					// UpdateStyles reapplies CreateParams with the new border, and the client size
					// changes with it, so the pages are laid out again.
					UpdateStyles();
					SetPagesBounds();
				}
			}
		}

		[Category(indicateCategoryName)]
		[Description(edgeMarginDescription)]
		[DefaultValue(typeof(EdgeMargins), edgeMarginDefString)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Localizable(true)]
		public EdgeMargins BorderEdgeMargins
		{
			get {return edgeMargins;}
			set
			{
				// EdgeMargins is a struct, so an edit to one side is applied by assigning a whole
				// new value here, which triggers the relayout.
				edgeMargins = value;
				SetPagesBounds();
			}
		}

		[Category(actionCategoryName)]
		[Description(speedLevelDescription)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(1)]
		[Localizable(true)]
		public int CategoryChangeSpeedLevel
		{
			get {return speedLevel;}
			set
			{
				// Values below 1 are clamped, e.g. 0 becomes 1, so each animation step moves at
				// least one pixel.
				if(value < 1) speedLevel = 1;
				else speedLevel = value;
			}
		}

		/// <summary>
		/// Content serialization writes the panels into the existing collection, which has no
		/// setter.
		/// </summary>
		[Description(panelsDescription)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		[Localizable(true)]
		public CategoryPanels Panels
		{
			get {return panels;}
		}

		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				CreateParams param = base.CreateParams;
				// None adds nothing, FixedSingle adds WS_BORDER, and Fixed3D adds the client edge.
				// Any other value, including the default Fixed3DPopup, sets the extended-style bit
				// shown in the last branch.
				if(borderStyle.Equals(BorderStyleExt.None))
				{
				}
				else if(borderStyle.Equals(BorderStyleExt.FixedSingle))
				{
					param.Style |= NativeMethods.WS_BORDER;
				}
				else if(borderStyle.Equals(BorderStyleExt.Fixed3D))
				{
					param.ExStyle |= NativeMethods.WS_EX_CLIENTEDGE;
				}
				else
				{
					param.ExStyle |= 0x00000001;
				}
				return param;
			}
		}

		#region イベントハンドラ

		private void OnLoad(object sender, EventArgs e)
		{
			SetPagesBounds();
		}

		private void OnPageAreaResize(object sender, EventArgs e)
		{
			foreach(CategoryPage page in pageList)
			{
				if(!page.Equals(activePage))
				{
					// Gives each inactive page the active page's body height plus its own header,
					// so it already fits when opened. With the active page at 200 high and a 20
					// header, a page with a 24 header becomes 204.
					page.Height = activePage.Height - activePage.Panel.HeaderHeight
						+ page.Panel.HeaderHeight;
				}
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			// A panel added directly, as when dropped in the designer, is taken out of Controls
			// and moved into Panels, where it gets a page. The base handler is not called for it.
			if(e.Control is CategoryPanel)
			{
				CategoryPanel panel;

				panel = (CategoryPanel)e.Control;
				Controls.Remove(panel);
				panels.Add(panel);
			}
			else
			{
				base.OnControlAdded(e);
			}
		}

		private void OnCategoryPanelDisposed(object sender, EventArgs e)
		{
			CategoryPanel panel;

			// A panel disposed elsewhere is dropped from Panels, so no page keeps pointing at it.
			panel = (CategoryPanel)sender;
			if(Panels.Contains(panel))
			{
				Panels.Remove(panel);
			}
		}

		private void OnCategoryPageHeaderClick(object sender, EventArgs e)
		{
			int spdLv;
			CategoryPage selectedPage;
			CategoryChangeCancelEventArgs bpcArgs;
			int idx;
			CategoryPage page;
			Panel panel;
			Rectangle rect;
			Point ptInit;
			Size sizeInit;
			int idxSel, idxPre, cnt, animaSpeed;
			CategoryChangeEventArgs pcArgs;

			spdLv = speedLevel;
			selectedPage = (CategoryPage)sender;
			// Clicking the header of the page that is already active does nothing.
			if(selectedPage.Equals(activePage)) return;
			CategoryPanel prePanel;
			prePanel = null;
			if(activePage != null) prePanel = activePage.Panel;
			bpcArgs = new CategoryChangeCancelEventArgs(prePanel, 
				selectedPage.Panel, false);
			if(BeforeSelectPanelChangeEvent != null) BeforeSelectPanelChangeEvent(
				this, bpcArgs);
			// A cancel returns before any layout or visibility changes.
			if(bpcArgs.Cancel) return;
			// Each panel is shown and sized to fill its page below the header, so content is
			// visible while the pages slide.
			for(idx = 0; idx < pageList.Count; idx++)
			{
				page = pageList[idx];
				panel = page.Panel;
				panel.Visible = true;
				rect = page.ClientRectangle;
				ptInit = new Point(rect.Left,
					rect.Top + page.Panel.HeaderHeight);
				sizeInit = new Size(rect.Width,
					rect.Height - page.Panel.HeaderHeight);
				panel.Bounds = new Rectangle(ptInit, sizeInit);
			}
			idxSel = pageList.IndexOf(selectedPage);
			idxPre = pageList.IndexOf(activePage);
			cnt = 0;
			// Selecting an earlier page: the pages from idxSel+1 to idxPre slide down until the
			// old active header reaches botTop. With an area 300 high, two later headers of 20 and
			// an active header of 20, botTop = 300 - 40 - 20 = 240.
			if(idxSel < idxPre)
			{
				int botTop;
				botTop = pageArea.ClientSize.Height - GetTotalHeaderHeightOfAfterPages(
					activePage)	- activePage.Panel.HeaderHeight;
				animaSpeed = spdLv;
				while(activePage.Top < botTop)
				{
					for(idx = idxPre; idx > idxSel; idx--)
					{
						page = pageList[idx];
						page.Top += animaSpeed;
					}
					// The step is shortened once so the page stops exactly on the target. At top
					// 236 with speed 7 and botTop 240, 243 overshoots, so the step becomes 4 and
					// the next move lands on 240.
					if(animaSpeed.Equals(spdLv) && activePage.Top
						+ animaSpeed > botTop)
					{
						animaSpeed = botTop - activePage.Top;
					}
					cnt++;
					// Messages are pumped every 10 steps so the motion is repainted while the loop
					// runs.
					if(cnt % 10 == 0) Application.DoEvents();
				}
				// The pages below the selected one are now stacked at the bottom and follow the
				// bottom edge on resize.
				for(idx = idxSel + 1; idx < pageList.Count; idx++)
				{
					page = pageList[idx];
					page.Anchor = anchorLower;
				}
			}
			else
			{
				int totalHdrHeight;
				// This branch handles selecting a later page, and also the case with no active
				// page, where idxPre is -1. The pages from idxPre+1 to idxSel slide up until the
				// selected page's top equals the summed headers before it, e.g. 40 for index 2
				// with 20-pixel headers.
				totalHdrHeight = GetTotalHeaderHeightOfBeforePages(selectedPage);
				animaSpeed = spdLv;
				while(selectedPage.Top > totalHdrHeight)
				{
					for(idx = idxPre + 1; idx <= idxSel; idx++)
					{
						page = pageList[idx];
						page.Top -= animaSpeed;
					}
					if(animaSpeed.Equals(spdLv) && selectedPage.Top
						- animaSpeed < totalHdrHeight)
					{
						animaSpeed = selectedPage.Top - totalHdrHeight;
					}
					cnt++;
					if(cnt % 10 == 0) Application.DoEvents();
				}
				// The pages above the selected one stay pinned to the top.
				for(idx = 0; idx < idxSel; idx++)
				{
					page = pageList[idx];
					page.Anchor = anchorUpper;
				}
			}
			selectedPage.Anchor = anchorFull;
			activePage = selectedPage;
			// Once the move is done, only the new active page's panel stays visible.
			for(idx = 0; idx < pageList.Count; idx++)
			{
				if(!pageList[idx].Equals(activePage))
				{
					panel = pageList[idx].Panel;
					panel.Visible = false;
				}
			}
			if(AfterSelectPanelChangeEvent != null)
			{
				// prePanel is null when no page was active before.
				pcArgs = new CategoryChangeEventArgs(prePanel, activePage.Panel);
				AfterSelectPanelChangeEvent(this, pcArgs);
			}
		}

		private void OnCategoryPageHeaderHeightChanged(object sender, EventArgs e)
		{
			SetPagesBounds();
		}

		private void OnPanelsAfterCollectionChange(
			object sender, CollectionChangeEventArgs e)
		{
			CategoryPanel panel;
			CategoryPage page;
			CategoryPage deletedPage;
			int idx;

			if(e.Action.Equals(CollectionChangeAction.Add))
			{
				panel = (CategoryPanel)e.Element;
				// Each added panel gets a new page, placed at child index 0 of the page area and
				// appended to pageList. The Disposed handler is removed before it is added so that
				// a re-added panel is not hooked twice.
				page = new CategoryPage(panel);
				pageArea.Controls.Add(page);
				pageArea.Controls.SetChildIndex(page, 0);
				pageList.Add(page);
				panel.Disposed -= new EventHandler(OnCategoryPanelDisposed);
				panel.Disposed += new EventHandler(OnCategoryPanelDisposed);
				page.HeaderClick += new EventHandler(OnCategoryPageHeaderClick);
				page.HeaderHeightChanged += new EventHandler(OnCategoryPageHeaderHeightChanged);
				if(activePage == null) activePage = page;
				SetPagesBounds();
			}
			else if(e.Action.Equals(CollectionChangeAction.Remove))
			{
				panel = (CategoryPanel)e.Element;
				panel.Disposed -= new EventHandler(OnCategoryPanelDisposed);
				deletedPage = null;
				foreach(CategoryPage cPage in pageList)
				{
					if(cPage.Panel.Equals(panel))
					{
						deletedPage = cPage;
						pageArea.Controls.Remove(cPage);
						break;
					}
				}
				if(deletedPage != null)
				{
					if(deletedPage.Equals(activePage))
					{
						// When the active page is removed, the previous page takes over, or else
						// the next one, or null if it was the only page. Removing active A from
						// [A, B, C] makes B active. The page is removed from pageList only after
						// this choice, so idx + 1 still points at its successor.
						idx = pageList.IndexOf(deletedPage);
						if(idx > 0) activePage = pageList[idx - 1];
						else
						{
							if(idx < pageList.Count - 1) activePage = pageList[idx + 1];
							else activePage = null;
						}
					}
					pageList.Remove(deletedPage);
				}
				SetPagesBounds();
			}
			else
			{
				// Refresh comes from Clear: every page is unhooked and removed, and the active
				// page is reset.
				foreach(CategoryPage cPage in pageList)
				{
					cPage.Panel.Disposed -= new EventHandler(OnCategoryPanelDisposed);
					pageArea.Controls.Remove(cPage);
				}
				activePage = null;
				pageList.Clear();
				SetPagesBounds();
			}
		}

		private void OnFormTreeViewLocationOrSizeChanged(object sender, System.EventArgs e)
		{
			// Runs only at design time. It records the tree view's distances from the panel's
			// edges as margins for SetPagesBounds to reapply. In a panel 200 wide, a tree at Left
			// 10 with Width 150 gives a right margin of 40.
			if(!DesignMode) return;
			FormTreeView tree;
			CategoryPanel parent;

			tree = (FormTreeView)sender;
			parent = (CategoryPanel)tree.Parent;
			parent.FormTreeViewMarginLeft = tree.Left;
			parent.FormTreeViewMarginTop = tree.Top;
			parent.FormTreeViewMarginRight = parent.ClientSize.Width - tree.Left - tree.Width;
			parent.FormTreeViewMarginBottom = parent.ClientSize.Height - tree.Top - tree.Height;
		}

		#endregion

		private void SetPagesBounds()
		{
			SetPageAreaBounds();
			if(activePage != null)
			{
				int top;
				bool isUpper;
				// top adds up the header heights. Pages up to and including the active one stack
				// downward from 0, and each page after it is placed above the headers that follow
				// it.
				top = 0;
				isUpper = true;
				foreach(CategoryPage page in pageList)
				{
					page.Left = 0;
					page.Width = pageArea.ClientSize.Width;
					if(isUpper)
					{
						page.Top = top;
						page.Anchor = anchorUpper;
					}
					else
					{
						page.Top = pageArea.ClientSize.Height
							- GetTotalHeaderHeightOfAfterPages(page)
							- page.Panel.HeaderHeight;
						page.Anchor = anchorLower;
					}
					top += page.Panel.HeaderHeight;
					if(page.Equals(activePage))
					{
						isUpper = false;
						page.Anchor = anchorFull;
					}
				}
				int height;
				// Every page gets the area height minus all headers, plus its own header, and
				// never less than its header. With an area 300 high and three 20-pixel headers,
				// each page is 260.
				height = pageArea.ClientSize.Height - top;
				foreach(CategoryPage page in pageList)
				{
					int h;
					h = height + page.Panel.HeaderHeight;
					page.Height = Math.Max(h, page.Panel.HeaderHeight);
				}
				for(int idx = 0; idx < pageList.Count; idx++)
				{
					Panel pnl;
					pnl = pageList[idx].Panel;
					if(pageList[idx].Equals(activePage))
					{
						pnl.Visible = true;
					}
					else
					{
						pnl.Visible = false;
					}
				}
			}

			this.Show();
			foreach(CategoryPage page in pageList)
			{
				CategoryPanel panel;
				FormTreeView treeView;
				AnchorStyles anchor;
				Point treeLoc;
				Size treeSize;

				panel = page.Panel;
				treeView = panel.FormTreeView;
				// The change handlers are detached while the tree view is moved, so the handler
				// does not record margins between the location change and the size change.
				treeView.LocationChanged -= new System.EventHandler(OnFormTreeViewLocationOrSizeChanged);
				treeView.SizeChanged -= new System.EventHandler(OnFormTreeViewLocationOrSizeChanged);
				anchor = treeView.Anchor;
				treeLoc = treeView.GetSettingLocation();
				treeSize = treeView.GetSettingSize();
				// Each anchored edge reapplies its stored margin. For a right anchor, width =
				// panel client width - x - right margin.
				if((anchor & AnchorStyles.Left) == AnchorStyles.Left) treeLoc.X = panel.FormTreeViewMarginLeft;
				if((anchor & AnchorStyles.Top) == AnchorStyles.Top) treeLoc.Y = panel.FormTreeViewMarginTop;
				if((anchor & AnchorStyles.Right) == AnchorStyles.Right) treeSize.Width = panel.ClientSize.Width
					- treeLoc.X - panel.FormTreeViewMarginRight;
				if((anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom) treeSize.Height = panel.ClientSize.Height
					- treeLoc.Y - panel.FormTreeViewMarginBottom;

				panel.SuspendLayout();
				treeView.Location = treeLoc;
				treeView.Size = treeSize;
				panel.ResumeLayout(false);

				// The margins are stored again from the final bounds, so sides that are not
				// anchored match where the tree view actually is.
				panel.FormTreeViewMarginLeft = treeLoc.X;
				panel.FormTreeViewMarginTop = treeLoc.Y;
				panel.FormTreeViewMarginRight = panel.ClientSize.Width - treeLoc.X - treeSize.Width;
				panel.FormTreeViewMarginBottom = panel.ClientSize.Height - treeLoc.Y - treeSize.Height;
				treeView.LocationChanged += new System.EventHandler(OnFormTreeViewLocationOrSizeChanged);
				treeView.SizeChanged += new System.EventHandler(OnFormTreeViewLocationOrSizeChanged);
			}
		}

		private void SetPageAreaBounds()
		{
			// Insets the page area by the margins. A 200×150 client with margins of 2 gives an
			// area at (2, 2) that is 196×146.
			pageArea.Left = edgeMargins.Left;
			pageArea.Top = edgeMargins.Top;
			pageArea.Width = ClientSize.Width - edgeMargins.Left - edgeMargins.Right;
			pageArea.Height = ClientSize.Height - edgeMargins.Top - edgeMargins.Bottom;
		}

		private int GetTotalHeaderHeightOfAfterPages(CategoryPage page)
		{
			int idx, totalHdrHeight;
			CategoryPage temp;

			// Sums the header heights of the pages after page, which is 0 for the last page.
			idx = pageList.IndexOf(page);
			totalHdrHeight = 0;
			for(int i = idx + 1; i < pageList.Count; i++)
			{
				temp = pageList[i];
				totalHdrHeight += temp.Panel.HeaderHeight;
			}
			return totalHdrHeight;
		}

		private int GetTotalHeaderHeightOfBeforePages(CategoryPage page)
		{
			int idx, totalHdrHeight;
			CategoryPage temp;

			// Sums the header heights of the pages before page, which is 0 for the first page.
			idx = pageList.IndexOf(page);
			totalHdrHeight = 0;
			for(int i = 0; i < idx; i++)
			{
				temp = pageList[i];
				totalHdrHeight += temp.Panel.HeaderHeight;
			}
			return totalHdrHeight;
		}

		#region コンポーネント デザイナで生成されたコード 

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategorySelector));
			this.pageArea = new OBDENOR.Common.WinControl.Extra.CategoryPageArea();
			this.SuspendLayout();
			// 
			// pageArea
			// 
			resources.ApplyResources(this.pageArea, "pageArea");
			this.pageArea.Name = "pageArea";
			this.pageArea.Resize += new System.EventHandler(this.OnPageAreaResize);
			// 
			// CategorySelector
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pageArea);
			this.Name = "CategorySelector";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
