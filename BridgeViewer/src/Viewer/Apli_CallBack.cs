/// <summary>返り値が必要なコールバック用</summary>
namespace Viewer{
  /// <summary>コールバック</summary>
  internal class Apli_CallBack{
    /// <summary>コールバック処理初期化</summary>
    public static void Init(){
      // Each delegate wraps one of the static handlers below and is handed to the matching
      // Bridge_Library.BL_CallBack registration method, so Init must run before the library can
      // reach any of these handlers.
      Bridge_Library.BL_Delegate_CallBack_FormControl_MainFrame_SetStatusText cbCallBack_FormControl_MainFrame_SetStatusText=new Bridge_Library.BL_Delegate_CallBack_FormControl_MainFrame_SetStatusText(CallBack_FormControl_MainFrame_SetStatusText);
      Bridge_Library.BL_CallBack.FormControl_MainFrame_SetStatusText_CallBack(cbCallBack_FormControl_MainFrame_SetStatusText);
      // The wait form's hide, message, progress, sub-message and show handlers are registered the
      // same way, one delegate and one registration call each.
      Bridge_Library.BL_Delegate_CallBack_FormControl_Wait_Hide cbCallBack_FormControl_Wait_Hide=new Bridge_Library.BL_Delegate_CallBack_FormControl_Wait_Hide(CallBack_FormControl_Wait_Hide);
      Bridge_Library.BL_CallBack.FormControl_Wait_Hide(cbCallBack_FormControl_Wait_Hide);
      Bridge_Library.BL_Delegate_CallBack_FormControl_Wait_Set_Message cbCallBack_FormControl_Wait_Set_Message=new Bridge_Library.BL_Delegate_CallBack_FormControl_Wait_Set_Message(CallBack_FormControl_Wait_Set_Message);
      Bridge_Library.BL_CallBack.FormControl_Wait_Set_Message(cbCallBack_FormControl_Wait_Set_Message);
      Bridge_Library.BL_Delegate_CallBack_FormControl_Wait_Set_Progress cbCallBack_FormControl_Wait_Set_Progress=new Bridge_Library.BL_Delegate_CallBack_FormControl_Wait_Set_Progress(CallBack_FormControl_Wait_Set_Progress);
      Bridge_Library.BL_CallBack.FormControl_Wait_Set_Progress(cbCallBack_FormControl_Wait_Set_Progress);
      Bridge_Library.BL_Delegate_CallBack_FormControl_Wait_Set_SubMessage cbCallBack_FormControl_Wait_Set_SubMessage=new Bridge_Library.BL_Delegate_CallBack_FormControl_Wait_Set_SubMessage(CallBack_FormControl_Wait_Set_SubMessage);
      Bridge_Library.BL_CallBack.FormControl_Wait_Set_SubMessage(cbCallBack_FormControl_Wait_Set_SubMessage);
      Bridge_Library.BL_Delegate_CallBack_FormControl_Wait_Show cbCallBack_FormControl_Wait_Show=new Bridge_Library.BL_Delegate_CallBack_FormControl_Wait_Show(CallBack_FormControl_Wait_Show);
      Bridge_Library.BL_CallBack.FormControl_Wait_Show(cbCallBack_FormControl_Wait_Show);
    }//*** End of Init()
    /// <summary>メインフレームのステータス行プリント</summary>
    public static int CallBack_FormControl_MainFrame_SetStatusText(VenusViewer.VVL_AnsiString vString){
      // Only the sString field of the VVL_AnsiString wrapper is passed on, so the status line gets
      // the plain string.
      FormControl_MainFrame.SetStatusText(vString.sString);
      // The result is always 0 and reports no outcome; the int return type only satisfies the
      // delegate signature.
      return 0;
    }//*** End of CallBack_FormControl_MainFrame_SetStatusText()
    /// <summary>形状ビューワの待ちフォーム終了</summary>
    public static int CallBack_FormControl_Wait_Hide(){
      // Hides the wait form; it pairs with CallBack_FormControl_Wait_Show, which displays it.
      FormControl_Wait.Hide();
      return 0;
    }//*** End of CallBack_FormControl_Wait_Hide()
    /// <summary>形状ビューワの待ちフォームのメイン文字列</summary>
    public static int CallBack_FormControl_Wait_Set_Message(VenusViewer.VVL_AnsiString vString){
      // The main text goes to SetMainText, separate from the sub-message handler below, which
      // writes SetSubText.
      FormControl_Wait.SetMainText(vString.sString);
      return 0;
    }//*** End of CallBack_FormControl_Wait_Set_Message()
    /// <summary>形状ビューワの待ちフォームの進捗率</summary>
    public static int CallBack_FormControl_Wait_Set_Progress(int iPos){
      // iPos is forwarded unchanged, and no range check is done here.
      FormControl_Wait.SetProgress(iPos);
      return 0;
    }//*** End of CallBack_FormControl_Wait_Set_Progress()
    /// <summary>形状ビューワの待ちフォームのサブ文字列</summary>
    public static int CallBack_FormControl_Wait_Set_SubMessage(VenusViewer.VVL_AnsiString vString){
      // Like the main message, only the sString field is forwarded, here to the secondary text
      // line.
      FormControl_Wait.SetSubText(vString.sString);
      return 0;
    }//*** End of CallBack_FormControl_Wait_Set_SubMessage()
    /// <summary>形状ビューワの待ちフォーム開始</summary>
    public static int CallBack_FormControl_Wait_Show(){
      // Shows the wait form; like every handler in this class, it returns 0 whatever the form
      // does.
      FormControl_Wait.Show();
      return 0;
    }//*** End of CallBack_FormControl_Wait_Show()
  }//*** End of Apli_CallBack
}//*** End of Viewer
