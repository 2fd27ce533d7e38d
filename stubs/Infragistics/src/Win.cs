// Stand-in for Infragistics.Win (appearances, value lists and the shared enums of the Infragistics
// Windows Forms controls). Own code, written from the Viewer's (BridgeViewer) calls: only the members it uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DropDownStyle { Default, DropDownList }

    public enum EmbeddableElementDisplayStyle { Default, Office2007 }

    public enum GradientStyle { Default, ForwardDiagonal }

    public enum HAlign { Default, Center }

    public enum UIElementBorderStyle { Default, None }

    public enum Office2007ColorScheme { Blue, Black, Silver }

    /// <summary>Colour scheme of the Office 2007 look, shared by every control of the process.</summary>
    public static class Office2007ColorTable
    {
        public static Office2007ColorScheme ColorScheme { get; set; }
    }

    /// <summary>Look of a tool or control part: image, colours and text alignment. Owners follow its changes.</summary>
    public class Appearance
    {
        object image;
        Color backColor = Color.Empty;
        Color backColor2 = Color.Empty;
        GradientStyle backGradientStyle;
        HAlign textHAlign;

        internal event Action Changed;

        /// <summary>An Image (other values are kept but not drawn).</summary>
        public object Image { get { return image; } set { image = value; OnChanged(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public GradientStyle BackGradientStyle { get { return backGradientStyle; } set { backGradientStyle = value; OnChanged(); } }
        public HAlign TextHAlign { get { return textHAlign; } set { textHAlign = value; OnChanged(); } }

        void OnChanged()
        {
            Changed?.Invoke();
        }
    }

    /// <summary>One entry of a value list: the value kept and the text shown.</summary>
    public class ValueListItem
    {
        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        internal object DataValue { get; }
        internal string DisplayText { get; }

        public override string ToString()
        {
            return DisplayText ?? (DataValue == null ? string.Empty : DataValue.ToString());
        }
    }

    /// <summary>A list of values with their texts, as shown by combo editors, option sets and combo tools.</summary>
    public class ValueList
    {
        internal ValueList()
        {
            ValueListItems = new ValueListItemsCollection(this);
        }

        public ValueList(int key) : this()
        {
        }

        public ValueListItemsCollection ValueListItems { get; }

        /// <summary>Index of the first item after startIndex whose text starts with the given text
        /// (ignoring case), or -1.</summary>
        public int FindString(string text, int startIndex)
        {
            for (int i = Math.Max(startIndex + 1, 0); i < ValueListItems.Count; i++)
            {
                if (ValueListItems[i].ToString().StartsWith(text ?? string.Empty, StringComparison.CurrentCultureIgnoreCase))
                    return i;
            }
            return -1;
        }
    }

    /// <summary>The items of a value list. Its owner follows every change.</summary>
    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        readonly List<ValueListItem> items = new List<ValueListItem>();

        internal ValueListItemsCollection(ValueList valueList)
        {
            ValueList = valueList;
        }

        internal event Action Changed;

        public ValueList ValueList { get; }

        public int Count { get { return items.Count; } }

        public ValueListItem this[int index] { get { return items[index]; } }

        public ValueListItem Add(ValueListItem item)
        {
            items.Add(item);
            Changed?.Invoke();
            return item;
        }

        public ValueListItem Add(object dataValue)
        {
            return Add(new ValueListItem(dataValue, dataValue == null ? string.Empty : dataValue.ToString()));
        }

        public ValueListItem Add(object dataValue, string displayText)
        {
            return Add(new ValueListItem(dataValue, displayText));
        }

        public void Clear()
        {
            items.Clear();
            Changed?.Invoke();
        }

        internal int IndexOf(ValueListItem item)
        {
            return items.IndexOf(item);
        }

        /// <summary>Index of the first item holding a value equal to the given one, or -1.</summary>
        internal int IndexOfValue(object dataValue)
        {
            return items.FindIndex(i => Equals(i.DataValue, dataValue));
        }

        public IEnumerator<ValueListItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
