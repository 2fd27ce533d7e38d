using System;
using System.Text;
using System.Windows.Forms;
using OBDENOR.Common.Entity.Extra;

namespace OBDENOR.Common.Boundary.Extra
{
  /// <summary>
  /// 폼 공통 핸들러 클래스
  /// </summary>
  public class OBDENORFormCommon
  {
    #region Constructors

    /// <summary>
    /// 생성자
    /// </summary>
    private OBDENORFormCommon()
    {
    }

    #endregion

    #region Private Methods

    #region IsPasteTextDataExists

    /// <summary>
    /// 클립보드에 붙여넣기할 정보가 있는지 확인한다.
    /// </summary>
    /// <returns>
    /// <para>True : 붙여넣기할 정보가 존재함</para>
    /// <para>False : 붙여넣기할 정보가 존재하지 않음</para>
    /// </returns>
    private static bool IsPasteTextDataExists()
    {
      bool isExists = false;

      // The clipboard is read at the moment of the call, so the Paste state reflects only what was
      // there when the menu state was built.
      IDataObject iDataObj = Clipboard.GetDataObject();

      // Only text-format data enables Paste; other clipboard formats such as images leave it
      // false.
      if (iDataObj != null && iDataObj.GetDataPresent(DataFormats.Text) == true)
      {
        isExists = true;
      }

      return isExists;
    }

    #endregion

    #region IsTextSelected

    /// <summary>
    /// 에디트 컨트롤에 선택된 문자열이 있는지 확인
    /// </summary>
    ///<param name="textBox">에디트 컨트롤</param>
    /// <returns>
    /// <para>True : 선택된 문자열이 있음</para>
    /// <para>False : 선택된 문자열이 없음</para>
    /// </returns>
    private static bool IsTextSelected(TextBoxBase textBox)
    {
      bool isSelected = false;

      // Any nonzero selection length counts as a selection; Copy and Cut share this single test.
      if (!textBox.SelectionLength.Equals(0))
      {
        isSelected = true;
      }

      return isSelected;
    }

    /// <summary>
    /// 콤보 박스에 선택된 문자열이 있는지 확인
    /// </summary>
    ///<param name="comboBox">콤보 박스</param>
    /// <returns>
    /// <para>True : 선택된 문자열이 있음</para>
    /// <para>False : 선택된 문자열이 없음</para>
    /// </returns>
    private static bool IsTextSelected(ComboBox comboBox)
    {
      bool isSelected = false;

      if (!comboBox.SelectionLength.Equals(0))
      {
        isSelected = true;
      }

      return isSelected;
    }

    #endregion

    #region IsCaretNotEnd

    /// <summary>
    /// 에디트 컨트롤의 캐럿이 문자열의 끝에 있는지 검사
    /// </summary>
    /// <param name="textBox">에디트 컨트롤</param>
    /// <returns>
    /// <para>True : 캐럿이 문자열의 끝이 아님</para>
    /// <para>False : 캐럿이 문자열의 끝임</para>
    /// </returns>
    private static bool IsCaretNotEnd(TextBoxBase textBox)
    {
      bool isNotEnd = false;

      // Select All is offered only while the caret sits before the last character, so an empty box
      // (length 0) never enables it.
      if (textBox.SelectionStart < textBox.Text.Length)
      {
        isNotEnd = true;
      }

      return isNotEnd;
    }

    /// <summary>
    /// 콤보 박스의 캐럿이 문자열의 끝에 있는지 검사
    /// </summary>
    /// <param name="comboBox">콤보 박스</param>
    /// <returns>
    /// <para>True : 캐럿이 문자열의 끝이 아님</para>
    /// <para>False : 캐럿이 문자열의 끝임</para>
    /// </returns>
    private static bool IsCaretNotEnd(ComboBox comboBox)
    {
      bool isNotEnd = false;

      // Same rule as the text box overload: an empty combo text gives length 0, and SelectionStart
      // can never be below 0, so this returns false.
      if (comboBox.SelectionStart < comboBox.Text.Length)
      {
        isNotEnd = true;
      }

      return isNotEnd;
    }

    #endregion

    #endregion

    #region Public Methods

    #region GetTextBoxEditMenuState

    /// <summary>
    /// 에디트컨트롤의 편집메뉴 상태 정보를 가져온다.
    /// </summary>
    /// <param name="textBox">에디트 컨트롤</param>
    /// <param name="isActive">Active 여부</param>
    /// <returns>편집메뉴의 상태정보</returns>
    public static EditMenuState GetTextBoxEditMenuState(TextBoxBase textBox, bool isActive)
    {
      // 1. Cut 메뉴 상태
      bool cutState = false;
      // 2. Copy 메뉴 상태
      bool copyState = false;
      // 3. Paste 메뉴 상태
      bool pasteState = false;
      // 4. Select All 메뉴 상태
      bool selAllState = false;

      // 1. 윈도우가 비활성화이거나 컨트롤 사용이 불가인 경우
      if (isActive == false || textBox.Enabled == false)
      {

      }
      else     // 2. 윈도우가 활성화이고 컨트롤 사용이 가능인 경우
      {
        // 선택 문자열 존재 여부
        // 2-1. 윈도우가 활성화이고 컨트롤이 사용 가능인 경우
        copyState = IsTextSelected(textBox);

        // A read-only box still allows Copy, but Cut, Paste and Select All stay disabled because
        // each would change or act on editable text.
        if (textBox.ReadOnly == false)
        {
          // 2-2. ReadOnly가 아닌 경우
          // Cut 메뉴 상태
          cutState = IsTextSelected(textBox);
          // Paste 메뉴 상태
          pasteState = IsPasteTextDataExists();
          // Select All 메뉴 상태
          selAllState = IsCaretNotEnd(textBox);
        }
      }
      
      // Every flag starts false, so an inactive window or a disabled control yields a state with
      // all four menu items off.
      return new EditMenuState(cutState, copyState, pasteState, selAllState);
    }

    #endregion

    #region GetComboBoxEditMenuState

    /// <summary>
    /// 콤보박스의 편집메뉴 상태 정보를 가져온다.
    /// </summary>
    /// <param name="comboBox">콤보 박스</param>
    /// <param name="isActive">Active 여부</param>
    /// <returns>편집메뉴의 상태정보</returns>
    public static EditMenuState GetComboBoxEditMenuState(ComboBox comboBox, bool isActive)
    {
      // 1. Cut 메뉴 상태
      bool cutState = false;
      // 2. Copy 메뉴 상태
      bool copyState = false;
      // 3. Paste 메뉴 상태
      bool pasteState = false;
      // 4. Select All 메뉴 상태
      bool selAllState = false;

      // 1. 윈도우가 비활성화이거나 컨트롤 사용이 불가인 경우
      if (isActive == false || comboBox.Enabled == false)
      {

      }
      else if(comboBox.DropDownStyle.Equals(ComboBoxStyle.DropDownList))
      {

      }
      else    // 2. 윈도우가 활성화이고 컨트롤 사용이 가능인 경우
      {
        // 선택 문자열 존재 여부
        // 2-1. 윈도우가 활성화이고 컨트롤이 사용 가능인 경우
        copyState = IsTextSelected(comboBox);

        // Cut 메뉴 상태
        cutState = IsTextSelected(comboBox);
        // Paste 메뉴 상태
        pasteState = IsPasteTextDataExists();
        // Select All 메뉴 상태
        selAllState = IsCaretNotEnd(comboBox);
      
      }
      
      // A DropDownList combo box has no editable text portion, so that branch leaves all four
      // flags false just like the inactive or disabled case.
      return new EditMenuState(cutState, copyState, pasteState, selAllState);
    }

    #endregion

    #region GetReformedMenuText

    /// <summary>
    /// 메뉴의 텍스트에서 '...', '&amp;' 제거한 문자열을 반환
    /// </summary>
    /// <param name="menuItem">대상이 되는 ToolStripMenuItem</param>
    /// <returns>String</returns>
    public static string GetReformedMenuText(ToolStripMenuItem menuItem)
    {
      // A null item, null text, or a plain "-" separator caption returns an empty string rather
      // than a caption.
      if (menuItem == null || menuItem.Text == null || menuItem.Text.Equals("-"))
        return string.Empty;

      // 1. '...' 위치 확인
      int ellipsisPos = menuItem.Text.IndexOf("...");

      // 2. '&'의 위치 확인
      int accelerationKeyPos = menuItem.Text.IndexOf("&");

      int textLen = menuItem.Text.Length;

      // IndexOf returns -1 for a missing marker, so Max picks whichever marker was found and Min
      // is -1 when only one exists.
      int maxPos = Math.Max(ellipsisPos, accelerationKeyPos);
      int minPos = Math.Min(ellipsisPos, accelerationKeyPos);

      // A marker found at position 0 is treated the same as a missing one, and the full caption
      // length is kept.
      if (maxPos > 0)
      {
        if (minPos <= 0)
        {
          textLen = maxPos;
        }
        else
        {
          textLen = minPos;
        }

        if (menuItem.Text[textLen - 1] == '(')
        {
          textLen = textLen - 1;
        }
      }

      return menuItem.Text.Substring(0, textLen);
    }

    #endregion 

    #endregion
  }

  #region OBDENORParentFormSub

  /// <summary>
  /// Resource wrapper holding the localized message strings for opening, saving, exiting, and
  /// editor or tool setup, loaded from the OBDENORParentFormSub resources in this assembly.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
  internal class OBDENORParentFormSub
  {
    /// <summary>
    /// Created on first access by the ResourceManager getter and reused by every string property
    /// afterward.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceMan;

      private static global::System.Globalization.CultureInfo resourceCulture;

      [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
      internal OBDENORParentFormSub() {
      }
      
      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Resources.ResourceManager ResourceManager {
          get {
              // The lazy creation has no lock, so two threads may each build a manager, and the
              // last assignment wins; both read the same resources.
              if (object.ReferenceEquals(resourceMan, null)) {
                  // The base name must match the embedded resource's namespace and file name, or
                  // every lookup below returns null.
                  global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OBDENOR.Common.Boundary.Extra.OBDENORParentFormSub", typeof(OBDENORParentFormSub).Assembly);
                  resourceMan = temp;
              }
              return resourceMan;
          }
      }
      
      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Globalization.CultureInfo Culture {
          get {
              // While this is null, ResourceManager lookups use the current thread's UI culture.
              return resourceCulture;
          }
          set {
              // Setting this changes the language for all later property reads from every caller,
              // because the field is static.
              resourceCulture = value;
          }
      }
      
      internal static string DataChangeMes {
          get {
              // ResourceManager.GetString returns null when the key is absent for both the culture
              // and the neutral fallback, so callers may receive null.
              return ResourceManager.GetString("DataChangeMes", resourceCulture);
          }
      }
      
      internal static string DataSaveMes {
          get {
              return ResourceManager.GetString("DataSaveMes", resourceCulture);
          }
      }
      
      internal static string DataSaveTitle {
          get {
              return ResourceManager.GetString("DataSaveTitle", resourceCulture);
          }
      }
      
      internal static string DirExistErrorMes {
          get {
              return ResourceManager.GetString("DirExistErrorMes", resourceCulture);
          }
      }
      
      internal static string EditorNotSetErrorMes {
          get {
              return ResourceManager.GetString("EditorNotSetErrorMes", resourceCulture);
          }
      }
      
      internal static string EditorSetCancelMes {
          get {
              return ResourceManager.GetString("EditorSetCancelMes", resourceCulture);
          }
      }
      
      internal static string EditorSetEndMes {
          get {
              return ResourceManager.GetString("EditorSetEndMes", resourceCulture);
          }
      }
      
      internal static string ErrorTitle {
          get {
              return ResourceManager.GetString("ErrorTitle", resourceCulture);
          }
      }
      
      internal static string ExitCancelMes {
          get {
              return ResourceManager.GetString("ExitCancelMes", resourceCulture);
          }
      }
      
      internal static string ExitMes {
          get {
              return ResourceManager.GetString("ExitMes", resourceCulture);
          }
      }
      
      internal static string ExitTitle {
          get {
              return ResourceManager.GetString("ExitTitle", resourceCulture);
          }
      }
      
      internal static string NewCancelMes {
          get {
              return ResourceManager.GetString("NewCancelMes", resourceCulture);
          }
      }
      
      internal static string NewDataString {
          get {
              return ResourceManager.GetString("NewDataString", resourceCulture);
          }
      }
      
      internal static string NewEndMes {
          get {
              return ResourceManager.GetString("NewEndMes", resourceCulture);
          }
      }
      
      internal static string NewErrorMes {
          get {
              return ResourceManager.GetString("NewErrorMes", resourceCulture);
          }
      }
      
      internal static string OpenAppCancelMes {
          get {
              return ResourceManager.GetString("OpenAppCancelMes", resourceCulture);
          }
      }
      
      internal static string OpenAppEndMes {
          get {
              return ResourceManager.GetString("OpenAppEndMes", resourceCulture);
          }
      }
      
      internal static string OpenAppErrorMes {
          get {
              return ResourceManager.GetString("OpenAppErrorMes", resourceCulture);
          }
      }
      
      internal static string OpenCancelMes {
          get {
              return ResourceManager.GetString("OpenCancelMes", resourceCulture);
          }
      }
      
      internal static string OpenEditorCancelMes {
          get {
              return ResourceManager.GetString("OpenEditorCancelMes", resourceCulture);
          }
      }
      
      internal static string OpenEditorEndMes {
          get {
              return ResourceManager.GetString("OpenEditorEndMes", resourceCulture);
          }
      }
      
      internal static string OpenEditorErrorMes {
          get {
              return ResourceManager.GetString("OpenEditorErrorMes", resourceCulture);
          }
      }
      
      internal static string OpenEndMes {
          get {
              return ResourceManager.GetString("OpenEndMes", resourceCulture);
          }
      }
      
      internal static string OpenErrorMes {
          get {
              return ResourceManager.GetString("OpenErrorMes", resourceCulture);
          }
      }
      
      internal static string OpenExecuteMes {
          get {
              return ResourceManager.GetString("OpenExecuteMes", resourceCulture);
          }
      }
      
      internal static string SaveCancelMes {
          get {
              return ResourceManager.GetString("SaveCancelMes", resourceCulture);
          }
      }
      
      internal static string SaveEndMes {
          get {
              return ResourceManager.GetString("SaveEndMes", resourceCulture);
          }
      }
      
      internal static string SaveErrorMes {
          get {
              return ResourceManager.GetString("SaveErrorMes", resourceCulture);
          }
      }
      
      internal static string SaveExecuteMes {
          get {
              return ResourceManager.GetString("SaveExecuteMes", resourceCulture);
          }
      }
      
      internal static string SplashSetCancelMes {
          get {
              return ResourceManager.GetString("SplashSetCancelMes", resourceCulture);
          }
      }
      
      internal static string SplashSetEndMes {
          get {
              return ResourceManager.GetString("SplashSetEndMes", resourceCulture);
          }
      }
      
      internal static string ToolGoCancelMes {
          get {
              return ResourceManager.GetString("ToolGoCancelMes", resourceCulture);
          }
      }
      
      internal static string ToolGoEndMes {
          get {
              return ResourceManager.GetString("ToolGoEndMes", resourceCulture);
          }
      }
      
      internal static string ToolGoErrorMes {
          get {
              return ResourceManager.GetString("ToolGoErrorMes", resourceCulture);
          }
      }
      
      internal static string ToolSetCancelMes {
          get {
              return ResourceManager.GetString("ToolSetCancelMes", resourceCulture);
          }
      }
      
      internal static string ToolSetEndMes {
          get {
              return ResourceManager.GetString("ToolSetEndMes", resourceCulture);
          }
      }
  }
  #endregion
}
