/*
 * Supplies the panel collection, the margin value type with its converter, and the design-time
 * designer that the CategorySelector control uses. CategoryPanels raises internal before and after
 * events around each insert, remove and clear, and both the selector and its designer subscribe to
 * them. EdgeMargins holds four insets whose property setters reject negatives, and
 * EdgeMarginsConverter turns it into and from "left, top, right, bottom" text and an
 * InstanceDescriptor for code serialization. CategorySelectorDesigner adds add and delete verbs
 * and keeps a HeaderMouseDown handler on each CategoryPage in step with the panel collection.
 * Through the selection service, selecting a control inside a panel opens that panel, and
 * selecting a page or clicking a header selects the selector itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using OBDENOR.Lib.Win32.API;

namespace OBDENOR.Common.WinControl.Extra
{
	public partial class CategorySelector
	{
		/// <summary>
		/// Ordered panel list whose order sets the stacking order of the selector's pages. Add
		/// ignores null and panels already present, so a panel can never get a second page.
		/// </summary>
		public class CategoryPanels : System.Collections.CollectionBase
		{
			private static readonly string errCategoryExist = CategorySelectorSub.ErrCategoryExist;

			/// <summary>
			/// Raised from the CollectionBase hooks before the list changes, and After once the
			/// change is done. Being internal, only code in this assembly can subscribe, such as
			/// the selector and its designer.
			/// </summary>
			internal event CollectionChangeEventHandler BeforeCollectionChange;
			internal event CollectionChangeEventHandler AfterCollectionChange;

			/// <summary>
			/// Internal, so the collection is created inside this assembly, here by the selector's
			/// constructor, and each selector owns its own instance.
			/// </summary>
			internal CategoryPanels()
			{
			}

			public void Add(CategoryPanel panel)
			{
				// Adding a panel that is already in the list is a silent no-op, and no insert
				// events fire for it.
				if(panel != null && !List.Contains(panel))
				{
					List.Add(panel);
				}
			}

			public void AddRange(CategoryPanel[] panels)
			{
				if(panels != null)
				{
					// Each Add is visible to the next Contains check, so duplicates within the
					// array are skipped too, e.g. [a, b, a] adds a then b.
					foreach(CategoryPanel panel in panels)
					{
						if(!List.Contains(panel))
						{
							List.Add(panel);
						}
					}
				}
			}

			public void Remove(CategoryPanel panel)
			{
				// An unknown or null panel is ignored, and no remove events are raised for it.
				if(panel != null && List.Contains(panel))
				{
					List.Remove(panel);
				}
			}

			public CategoryPanel[] ToArray()
			{
				// Copies the items into an ArrayList only to build a typed CategoryPanel[].
				// Changing the returned array leaves the collection as it is.
				ArrayList list = new ArrayList();
				list.AddRange(List);
				return (CategoryPanel[])list.ToArray(typeof(CategoryPanel));
			}

			public int IndexOf(CategoryPanel panel)
			{
				int idx = -1;
				// Returns -1 when the panel is not in the list.
				if(List.Contains(panel)) idx = List.IndexOf(panel);
				return idx;
			}

			public bool Contains(CategoryPanel panel)
			{
				bool result = false;
				if(panel != null) result = List.Contains(panel);
				return result;
			}

			public CategoryPanel this[int index]
			{
				get
				{
					CategoryPanel panel = null;
					// An index outside 0..Count-1 yields null instead of throwing.
					if(index >= 0 && index < List.Count) panel = (CategoryPanel)List[index];
					return panel;
				}
			}

			protected override void OnInsert(int index, object value)
			{
				if(BeforeCollectionChange != null)
				{
					// The Add action carries the inserted panel, so handlers can find or create
					// the matching page.
					CollectionChangeEventArgs e = new CollectionChangeEventArgs(CollectionChangeAction.Add, value);
					BeforeCollectionChange(this, e);
				}
			}

			protected override void OnInsertComplete(int index, object value)
			{
				if(AfterCollectionChange != null)
				{
					CollectionChangeEventArgs e = new CollectionChangeEventArgs(CollectionChangeAction.Add, value);
					AfterCollectionChange(this, e);
				}
			}

			protected override void OnRemove(int index, object value)
			{
				if(BeforeCollectionChange != null)
				{
					CollectionChangeEventArgs e = new CollectionChangeEventArgs(CollectionChangeAction.Remove, value);
					BeforeCollectionChange(this, e);
				}
			}

			protected override void OnRemoveComplete(int index, object value)
			{
				if(AfterCollectionChange != null)
				{
					CollectionChangeEventArgs e = new CollectionChangeEventArgs(CollectionChangeAction.Remove, value);
					AfterCollectionChange(this, e);
				}
			}

			protected override void OnClear()
			{
				if(BeforeCollectionChange != null)
				{
					// Clear is reported as Refresh with a null element, and handlers read that as
					// "every page".
					CollectionChangeEventArgs e = new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null);
					BeforeCollectionChange(this, e);
				}
			}

			protected override void OnClearComplete()
			{
				if(AfterCollectionChange != null)
				{
					CollectionChangeEventArgs e = new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null);
					AfterCollectionChange(this, e);
				}
			}
		}

		/// <summary>
		/// Serializable and bound to EdgeMarginsConverter, so the property grid can expand it and
		/// code serialization can rebuild it through the four-int constructor.
		/// </summary>
		[Serializable]
		[TypeConverter(typeof(EdgeMarginsConverter))]
		public struct EdgeMargins
		{
			private int left;
			private int top;
			private int right;
			private int bottom;

			/// <summary>
			/// Sets the same inset on every side, as in new EdgeMargins(2) for the default of 2.
			/// </summary>
			public EdgeMargins(int all) : this(all, all, all, all) {}

			/// <summary>
			/// Unlike the property setters, this constructor stores each value as given.
			/// </summary>
			public EdgeMargins(int left, int top, int right, int bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			[DefaultValue(defEdgeMargin)]
			[RefreshProperties(RefreshProperties.Repaint)]
			public int Left
			{
				get {return left;}
				// A negative value is ignored and the previous inset is kept, e.g. Left = -1
				// leaves 2 unchanged. The other three setters behave the same way.
				set {if(value >= 0) left = value;}
			}

			[RefreshProperties(RefreshProperties.Repaint)]
			[DefaultValue(defEdgeMargin)]
			public int Top
			{
				get {return top;}
				set {if(value >= 0) top = value;}
			}

			[RefreshProperties(RefreshProperties.Repaint)]
			[DefaultValue(defEdgeMargin)]
			public int Right
			{
				get {return right;}
				set {if(value >= 0) right = value;}
			}

			[RefreshProperties(RefreshProperties.Repaint)]
			[DefaultValue(defEdgeMargin)]
			public int Bottom
			{
				get {return bottom;}
				set {if(value >= 0) bottom = value;}
			}
		}

		public class EdgeMarginsConverter : ExpandableObjectConverter
		{
			public EdgeMarginsConverter()
			{
			}

			/// <summary>
			/// Sorts the sub-properties as Left, Top, Right, Bottom, matching the text form,
			/// instead of the default alphabetical order.
			/// </summary>
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				PropertyDescriptorCollection props;
				props = TypeDescriptor.GetProperties(typeof(EdgeMargins), attributes);
				props.Sort(new string[]{"Left", "Top", "Right", "Bottom"});
				return props;
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				bool result = false;
				if(sourceType != null && sourceType.Equals(typeof(string)))
				{
					result = true;
				}
				else
				{
					result = base.CanConvertFrom(context, sourceType);
				}
				return result;
			}

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				bool result = false;
				if(destinationType != null && destinationType.Equals(typeof(string)))
				{
					result = true;
				}
				else if(destinationType != null && destinationType.Equals(typeof(InstanceDescriptor)))
				{
					result = true;
				}
				else
				{
					result = base.CanConvertTo(context, destinationType);
				}
				return result;
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				object result = null;
				if(value != null && value.GetType().Equals(typeof(string)))
				{
					EdgeMargins margins;
					string[] strs;

					margins = new EdgeMargins();
					// Text is split on commas and each part is trimmed, so "3, 4, 5, 6" gives Left
					// 3, Top 4, Right 5, Bottom 6. int.Parse throws on a part that is not a
					// number.
					strs = ((string)value).Split(new char[]{','});
					// Any count other than four returns a zeroed struct. Going through the
					// setters, a negative part leaves that side at 0.
					if(strs.Length.Equals(4))
					{
						margins.Left = int.Parse(strs[0].Trim()); 
						margins.Top = int.Parse(strs[1].Trim()); 
						margins.Right = int.Parse(strs[2].Trim()); 
						margins.Bottom = int.Parse(strs[3].Trim()); 
					}
					result = margins;
				}
				else
				{
					result = base.ConvertFrom(context, culture, value);
				}
				return result;
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
			{
				object result = null;
				if(destType != null && destType.Equals(typeof(string)) && value is EdgeMargins)
				{
					EdgeMargins margins = (EdgeMargins)value;
					// Produces "2, 2, 2, 2" for the default, the same text as the DefaultValue
					// string, so ConvertFrom reads it back.
					result = margins.Left + ", " + margins.Top
						+ ", " + margins.Right + ", " + margins.Bottom;
				}
				else if(destType != null && destType.Equals(typeof(InstanceDescriptor)) && value is EdgeMargins)
				{
					EdgeMargins margins = (EdgeMargins)value;
					// Looks up the four-int constructor so the code serializer can emit new
					// EdgeMargins(left, top, right, bottom).
					ConstructorInfo ctrInfo = typeof(EdgeMargins).GetConstructor(new Type[]{
																							typeof(int), typeof(int), typeof(int), typeof(int)});
					if(ctrInfo != null)
					{
						result = new InstanceDescriptor(ctrInfo,
							new object[]{margins.Left, margins.Top, margins.Right, margins.Bottom});
					}
					else
					{
						result = base.ConvertTo(context, culture, value, destType);
					}
				}
				else
				{
					result = base.ConvertTo(context, culture, value, destType);
				}
				return result;
			}
		}

		/// <summary>
		/// Design-time behaviour of CategorySelector. It tracks selection changes and panel
		/// collection changes to keep the right page open and the selector itself selected.
		/// </summary>
		internal class CategorySelectorDesigner : ParentControlDesigner
		{
			private static readonly string addCategoryString = CategorySelectorSub.AddCategoryString;
			private static readonly string deleteCategoryString = CategorySelectorSub.DeleteCategoryString;
			/// <summary>
			/// Static, so it is shared by every designer instance. It holds the last selector that
			/// was itself selected or had a child selected, and it is used to tell when a page
			/// inside that same selector gets picked.
			/// </summary>
			private static CategorySelector preSelector;

			private DesignerVerb addVerb;
			private DesignerVerb delVerb;
			private ISelectionService selectionService;
			/// <summary>
			/// Set by any panel collection change and consumed at the next adornment paint, which
			/// then reselects the selector.
			/// </summary>
			private bool isChange;

			public CategorySelectorDesigner() : base()
			{
				DesignerVerbCollection verbs;

				// The two verbs are appended to the base verb collection once, here, and the Verbs
				// override only toggles whether delete is enabled.
				verbs = base.Verbs;
				addVerb = new DesignerVerb(addCategoryString, new EventHandler(OnMenuCategoryAddClick));
				delVerb = new DesignerVerb(deleteCategoryString, new EventHandler(OnMenuCategoryDeleteClick));
				verbs.Add(addVerb);
				verbs.Add(delVerb);
				isChange = false;
			}

			protected override void Dispose(bool disposing)
			{
				// Unhooks before base disposal, while Control and the cached selection service can
				// still be reached.
				ResetCategoryPagesEventHandler();
				ResetSelectionServiceEventHandler();
				ResetCategoryPanelsEventHandler();
				base.Dispose(disposing);
			}

			protected override void OnCreateHandle()
			{
				base.OnCreateHandle();
				// Each Reset runs before its Set, so a recreated handle does not leave handlers
				// subscribed twice. The selection service is fetched here, before its handlers are
				// attached.
				ResetCategoryPagesEventHandler();
				SetCategoryPagesEventHandler();
				ResetCategoryPanelsEventHandler();
				SetCategoryPanelsEventHandler();
				ResetSelectionServiceEventHandler();
				SetSelectionService();
				SetSelectionServiceEventHandler();
			}

			private void SetCategoryPagesEventHandler()
			{
				CategoryPageArea area;

				if(this.Control != null)
				{
					// Hooks only the pages of the first CategoryPageArea found among the
					// selector's children, and stops there.
					foreach(Control ctr in this.Control.Controls)
					{
						if(ctr is CategoryPageArea)
						{
							area = (CategoryPageArea)ctr;
							foreach(CategoryPage pg in area.Controls)
							{
								SetCategoryPageEventHandler(pg);
							}
							break;
						}
					}
				}
			}

			private void ResetCategoryPagesEventHandler()
			{
				CategoryPageArea area;

				if(this.Control != null)
				{
					foreach(Control ctr in this.Control.Controls)
					{
						if(ctr is CategoryPageArea)
						{
							area = (CategoryPageArea)ctr;
							foreach(CategoryPage pg in area.Controls)
							{
								ResetCategoryPageEventHandler(pg);
							}
							break;
						}
					}
				}
			}

			private void SetCategoryPageEventHandler(CategoryPage page)
			{
				page.HeaderMouseDown += new MouseEventHandler(OnPageHeaderMouseDown);
			}

			private void ResetCategoryPageEventHandler(CategoryPage page)
			{
				// Removing through a new delegate works because delegates compare equal by target
				// and method.
				page.HeaderMouseDown -= new MouseEventHandler(OnPageHeaderMouseDown);
			}

			private void SetCategoryPanelsEventHandler()
			{
				CategorySelector selector;

				if(this.Control != null && this.Control is CategorySelector)
				{
					selector = (CategorySelector)this.Control;
					selector.Panels.AfterCollectionChange += new CollectionChangeEventHandler(OnPanelsAfterCollectionChange);
					selector.Panels.BeforeCollectionChange += new CollectionChangeEventHandler(OnPanelsBeforeCollectionChange);
				}
			}

			private void ResetCategoryPanelsEventHandler()
			{
				CategorySelector selector;
				if(this.Control != null && this.Control is CategorySelector)
				{
					selector = (CategorySelector)this.Control;
					selector.Panels.AfterCollectionChange -= new CollectionChangeEventHandler(OnPanelsAfterCollectionChange);
					selector.Panels.BeforeCollectionChange -= new CollectionChangeEventHandler(OnPanelsBeforeCollectionChange);
				}
			}

			private void SetSelectionServiceEventHandler()
			{
				if(selectionService != null)
				{
					selectionService.SelectionChanging += new EventHandler(OnSelectionServiceSelectionChanging);
					selectionService.SelectionChanged += new EventHandler(OnSelectionServiceSelectionChanged);
				}
			}

			private void ResetSelectionServiceEventHandler()
			{
				if(selectionService != null)
				{
					selectionService.SelectionChanging -= new EventHandler(OnSelectionServiceSelectionChanging);
					selectionService.SelectionChanged -= new EventHandler(OnSelectionServiceSelectionChanged);
				}
			}

			private void OnPanelsBeforeCollectionChange(object sender, CollectionChangeEventArgs e)
			{
				CategoryPage page;

				if(this.Control != null)
				{
					// The page still exists at this point, because the selector removes it only in
					// its own after-change handler, so it can still be unhooked. Add needs nothing
					// here, since its page is created afterwards.
					if(e.Action.Equals(CollectionChangeAction.Remove))
					{
						page = GetCategoryPage((CategoryPanel)e.Element);
						ResetCategoryPageEventHandler(page);
					}
					else if(e.Action.Equals(CollectionChangeAction.Refresh))
					{
						ResetCategoryPagesEventHandler();
					}
				}
			}

			private void OnPanelsAfterCollectionChange(object sender, CollectionChangeEventArgs e)
			{
				CategoryPage page;

				if(this.Control != null)
				{
					// The selector subscribed to AfterCollectionChange in its constructor, before
					// this designer did, and multicast handlers run in subscription order, so the
					// new page already exists when it is looked up here.
					if(e.Action.Equals(CollectionChangeAction.Add))
					{
						page = GetCategoryPage((CategoryPanel)e.Element);
						SetCategoryPageEventHandler(page);
					}
					isChange = true;
				}
			}

			private void OnPageHeaderMouseDown(object sender, MouseEventArgs e)
			{
				Control selectedControl;
				if(this.Control != null && selectionService != null)
				{
					// A header press selects the selector unless it is already the primary
					// selection.
					selectedControl = selectionService.PrimarySelection as Control;
					if(selectedControl == null || !selectedControl.Equals(this.Control))
					{
						SelectCategorySelector();
					}
				}
			}

			private void OnMenuCategoryAddClick(object sender, EventArgs e)
			{
				IDesignerHost host;
				CategorySelector categorySelector;
				CategoryPanel newCategory;

				host = (IDesignerHost)this.GetService(typeof(IDesignerHost));
				categorySelector = (CategorySelector)this.Control;
				// Creating the panel through the designer host sites it so it is serialized.
				// Adding it to Panels then raises the event that builds its page.
				newCategory = (CategoryPanel)host.CreateComponent(typeof(CategoryPanel));
				categorySelector.Panels.Add(newCategory);
			}

			private void OnMenuCategoryDeleteClick(object sender, EventArgs e)
			{
				IDesignerHost host;
				CategorySelector categorySelector;
				CategoryPanel selectedCategory;

				host = (IDesignerHost)this.GetService(typeof(IDesignerHost));
				categorySelector = (CategorySelector)this.Control;
				selectedCategory = categorySelector.SelectedPanel;
				// The panel leaves the collection first, which removes its page and its Disposed
				// hook, and only then is the component destroyed.
				categorySelector.Panels.Remove(selectedCategory);
				host.DestroyComponent(selectedCategory);
			}

			private void OnSelectionServiceSelectionChanging(object sender, EventArgs e)
			{
				Control ctr;
				CategoryPanel panel;
				CategorySelector selector;

				if(this.Control != null)
				{
					// When the primary selection is one of this selector's panels, or a control
					// nested at any depth in one, that panel becomes the selected one so its
					// content is shown.
					ctr = selectionService.PrimarySelection as Control;
					panel = GetParentCategoryPanel(ctr);
					if(panel != null)
					{
						selector = (CategorySelector)this.Control;
						selector.SelectedPanel = panel;
					}
				}
			}

			private void OnSelectionServiceSelectionChanged(object sender, EventArgs e)
			{
				CategorySelector selector;
				Control ctr;

				if(this.Control != null)
				{
					selector = (CategorySelector)this.Control;
					ctr = selectionService.PrimarySelection as Control;
					// If this selector was the last one involved and a CategoryPage is now
					// selected, the selection is moved to the selector. Otherwise, picking the
					// selector or one of its children makes it the remembered selector.
					if((preSelector != null && preSelector.Equals(selector))
						&& ctr is CategoryPage)
					{
						SelectCategorySelector();
					}
					else if(IsChildControl(ctr) || ctr == this.Control)
					{
						preSelector = selector;
					}
					
					this.Control.Refresh();
				}
			}

			public override bool CanParent(Control control)
			{
				bool result = false;
				// Refuses page areas and panels as dropped children, since panels enter only
				// through the Panels collection.
				if(!(control is CategoryPageArea || control is CategoryPanel))
				{
					result = true;
				}
				return result;
			}

			public override bool CanParent(ControlDesigner controlDesigner)
			{
				bool result = false;
				if(!(controlDesigner is CategoryPageArea.CategoryPageAreaDesigner
					|| controlDesigner is CategoryPanel.CategoryPanelDesigner))
				{
					result = true;
				}
				return result;
			}

			public override DesignerVerbCollection Verbs
			{
				get
				{
					CategorySelector selector = (CategorySelector)this.Control;
					// Delete is enabled only while at least one panel exists.
					if(selector.Panels.Count == 0) delVerb.Enabled = false;
					else delVerb.Enabled = true;
					return base.Verbs;
				}
			}

			protected override bool GetHitTest(Point point)
			{
				bool result = false;
				CategorySelector selector;
				CategoryPageArea area;
				Point clientPos;
				Rectangle rect;

				selector = (CategorySelector)this.Control;
				// Reports a hit only when at least one panel exists and the screen point lies in
				// the page area, which is Controls[0] as added first in InitializeComponent. Mouse
				// input there goes to the control, so header clicks work at design time.
				if(selector.Panels.Count > 0)
				{
					area = (CategoryPageArea)this.Control.Controls[0];
					clientPos = area.PointToClient(point);
					rect = area.ClientRectangle;
					if(rect.Contains(clientPos))
					{
						result = true;
					}
				}
				return result;
			}

			protected override bool DrawGrid
			{
				// The grid is never drawn, and PostFilterProperties hides the three grid
				// properties from the property grid.
				get {return false;}
				set {}
			}

			protected override void PostFilterProperties(IDictionary properties)
			{
				base.PostFilterProperties(properties);
				properties.Remove("DrawGrid");
				properties.Remove("GridSize");
				properties.Remove("SnapToGrid");
			}

			protected override void OnPaintAdornments(PaintEventArgs pe)
			{
				base.OnPaintAdornments(pe);
				// The reselect after a collection change waits until the next adornment paint.
				if(isChange)
				{
					isChange = false;
					SelectCategorySelector();
				}
			}

			private CategoryPage GetCategoryPage(CategoryPanel panel)
			{
				CategoryPage result = null;
				CategoryPageArea pageArea;

				if(this.Control != null)
				{
					// Returns null if no page in the page area holds the panel.
					pageArea = (CategoryPageArea)this.Control.Controls[0];
					foreach(CategoryPage page in pageArea.Controls)
					{
						if(page.Panel.Equals(panel))
						{
							result = page;
							break;
						}
					}
				}
				return result;
			}

			private void SetSelectionService()
			{
				selectionService = (ISelectionService)this.GetService(typeof(ISelectionService));
			}

			private void SelectCategorySelector()
			{
				if(this.Control != null)
				{
					// Fetches the selection service on demand if it was not obtained yet, and
					// hooks its events as well.
					if(selectionService == null)
					{
						SetSelectionService();
						SetSelectionServiceEventHandler();
					}
					if(selectionService != null)
					{
						selectionService.SetSelectedComponents(new Control[]{this.Control});
					}
				}
			}

			private bool IsChildControl(Control ct)
			{
				bool result = false;
				if(ct != null)
				{
					// True for a direct child of the selector, a direct child of the page area (a
					// page), or any control inside one of the panels.
					if(this.Control.Controls.Contains(ct) ||
						this.Control.Controls[0].Controls.Contains(ct)
						|| GetParentCategoryPanel(ct) != null)
					{
						result = true;
					}
				}
				return result;
			}

			private CategoryPanel GetParentCategoryPanel(Control ct)
			{
				CategoryPanel parent = null;
				CategorySelector selector;
				CategoryPanel temp;

				if(this.Control != null && this.Control is CategorySelector)
				{
					selector = (CategorySelector)this.Control;
					if(ct != null)
					{
						// A panel counts only if it belongs to this selector's Panels. Any other
						// control resolves to the first panel that contains it at any depth.
						if(ct is CategoryPanel)
						{
							temp = (CategoryPanel)ct;
							if(selector.Panels.Contains(temp))
							{
								parent = temp;
							}
						}
						else
						{
							foreach(CategoryPanel panel in selector.Panels)
							{
								if(IsChildControl(panel, ct))
								{
									parent = panel;
									break;
								}
							}
						}
					}
				}
				return parent;
			}

			private bool IsChildControl(Control parent, Control child)
			{
				bool result = false;
				// Depth-first search through every descendant of parent.
				if(parent.Controls.Contains(child))
				{
					result = true;
				}
				else
				{
					foreach(Control c in parent.Controls)
					{
						result = IsChildControl(c, child);
						if(result) break;
					}
				}
				return result;
			}
		}
	}
}
