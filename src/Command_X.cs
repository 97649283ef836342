/*
 * Provides the shared helpers the skinned controls use: a text check for characters above '~',
 * bitmap drawing helpers, a filter for designer selection flags, and reflection-based saving and
 * restoring of named properties. SavePros fills a caller-owned ArrayList with ProValueRecord
 * entries and RestorePros later writes them back through SetObjectValue, so the same list must
 * pass between the two calls. The nested SubClass wraps an existing window handle and lets a
 * handler intercept its messages. Win32 holds the message and window-walk constants used with it.
 */
namespace ControlLibrary;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

public class Command_X
{

  public static Form TheMainForm;

  /// <summary>
  /// Returns true as soon as any character is above '~' (0x7E), so "abc" gives false and "abé"
  /// gives true. An empty string gives false, and a null string throws when ToCharArray is called.
  /// </summary>
  public static bool ContainWChar(string Str)
  {
    char[] Char_Array = Str.ToCharArray();
    for (var i = 0; i < Char_Array.Length; i++)
    {
      if (Char_Array[i] > '~')
        return true;
    }

    return false;
  }
  /// <summary>
  /// Draws a one-pixel dotted outline of dRect with a fixed grey pen, and disposes the pen
  /// afterwards.
  /// </summary>
  public static void DrawDashPattern(Graphics g, Rectangle dRect)
  {
    using (var pen = new Pen(Color.FromArgb(143, 140, 127), 1.0f))
    {
      // The pattern is three units of dash followed by one unit of gap, repeating.
      pen.DashPattern = new float[] { 3, 1 };
      g.DrawRectangle(pen, dRect);
    }
  }
  /// <summary>
  /// Stretches SkinBmp over VCLRect, keeping its four corners at their natural size. The source is
  /// split at column xLine and row yLine. Edges are filled by stretching a single row or column of
  /// pixels, and the middle is filled by stretching the one pixel at (xLine, yLine). Drawing works
  /// on a clone, so the caller's bitmap stays unchanged.
  /// </summary>
  public static void DrawVCL(Graphics g, Rectangle VCLRect, Bitmap SkinBmp, int xLine, int yLine, Color TranColor)
  {
    try
    {
      var BakBmp = (Bitmap)SkinBmp.Clone();
      BakBmp.MakeTransparent(TranColor);

      // The source quadrants on each side of the split line. The right and bottom quadrants start
      // one pixel past xLine and yLine.
      var LeftTopRect = new Rectangle(0, 0, xLine, yLine);                                    ////图像左上区域
      var LeftBottomRect = new Rectangle(0, yLine + 1, xLine, BakBmp.Height - yLine);         ////图像左下区域
      var RightTopRect = new Rectangle(xLine + 1, 0, BakBmp.Width - xLine, yLine);            ////图像右上区域
      var RightBottomRect = new Rectangle(xLine + 1, yLine + 1, BakBmp.Width - xLine, BakBmp.Height - yLine);  ////图像右下区域

      var NewLeftTop = LeftTopRect;                                                                               ////图像左上区域
      // The target corner positions. For a 10x8 bitmap split at (5,4) on a 100x30 rectangle, the
      // right corners start at x = 100 - 5 + 1 = 96 and the bottom corners start at y = 30 - 4 + 1
      // = 27.
      var NewLeftBottom = new Rectangle(0, VCLRect.Height - (BakBmp.Height - yLine) + 1, xLine, BakBmp.Height - yLine);                       ////图像左下区域
      var NewRightTop = new Rectangle(VCLRect.Width - (BakBmp.Width - xLine) + 1, 0, BakBmp.Width - xLine, yLine);                            ////图像右上区域
      var NewRightBottom = new Rectangle(VCLRect.Width - (BakBmp.Width - xLine) + 1, VCLRect.Height - (BakBmp.Height - yLine) + 1, BakBmp.Width - xLine, BakBmp.Height - yLine);  ////图像右下区域

      // All pieces are drawn into an off-screen image the size of VCLRect, and then that image is
      // copied to g in one step.
      Image tempImage = new Bitmap(VCLRect.Width, VCLRect.Height);
      Graphics TempG = Graphics.FromImage(tempImage);
      try
      {
        // Edges and the middle are drawn first and the corners last, so the corners cover the
        // pixels where the stretched strips overlap. In the 100x30 example, the top strip runs
        // from x = 4 with width 96 - 5 + 1 = 92, and the middle covers 92x24 from (4,3).
        try
        {
          ////顶部一行
          TempG.DrawImage(BakBmp, new Rectangle(NewLeftTop.Width - 1, 0, NewRightTop.Left - NewLeftTop.Width + 1, NewLeftTop.Height), new Rectangle(xLine, 0, 1, yLine), GraphicsUnit.Pixel);
          ////底部一行
          TempG.DrawImage(BakBmp, new Rectangle(NewLeftTop.Width - 1, NewLeftBottom.Top, NewRightTop.Left - NewLeftTop.Width + 1, NewLeftBottom.Height), new Rectangle(xLine, yLine + 1, 1, BakBmp.Height - yLine), GraphicsUnit.Pixel);
          ////左侧一行
          TempG.DrawImage(BakBmp, new Rectangle(0, NewLeftTop.Height, LeftTopRect.Width, VCLRect.Height - BakBmp.Height + 1), new Rectangle(0, yLine, xLine, 1), GraphicsUnit.Pixel);
          ////右侧一行
          TempG.DrawImage(BakBmp, new Rectangle(NewRightTop.Left, NewRightTop.Height, NewRightTop.Width - 1, VCLRect.Height - BakBmp.Height + 1), new Rectangle(xLine, yLine, BakBmp.Width - xLine, 1), GraphicsUnit.Pixel);
          ////中间一行
          TempG.DrawImage(BakBmp, new Rectangle(NewLeftTop.Width - 1, NewLeftTop.Height - 1, VCLRect.Width - BakBmp.Width + 2, VCLRect.Height - BakBmp.Height + 2), new Rectangle(xLine, yLine, 1, 1), GraphicsUnit.Pixel);

          ////其余四个角
          TempG.DrawImage(BakBmp, NewLeftTop, LeftTopRect, GraphicsUnit.Pixel);
          TempG.DrawImage(BakBmp, NewLeftBottom, LeftBottomRect, GraphicsUnit.Pixel);
          TempG.DrawImage(BakBmp, NewRightTop, RightTopRect, GraphicsUnit.Pixel);
          TempG.DrawImage(BakBmp, NewRightBottom, RightBottomRect, GraphicsUnit.Pixel);

          ((Bitmap)tempImage).MakeTransparent(TranColor);
          // The composite is made transparent in TranColor again because stretching can blend
          // colours, and it is placed at VCLRect's top-left corner without scaling.
          g.DrawImage(tempImage, new Point(VCLRect.Left, VCLRect.Top));
        }
        catch (Exception ee)
        {
          // A failure while drawing is shown to the user, and the finally block still disposes the
          // temporary objects. Any other exception in the method reaches the outer empty catch and
          // is discarded.
          MessageBox.Show(ee.Message);
        }
      }
      finally
      {
        TempG.Dispose();
        BakBmp.Dispose();
        BakBmp = null;
        tempImage.Dispose();
        tempImage = null;
      }
    }
    catch
    {
    }
  }
  /// <summary>
  /// Clears from Rule each flag in UnNeed whose bits are all set. A null or empty UnNeed returns
  /// Rule unchanged.
  /// </summary>
  public static SelectionRules FixSelectionRules(SelectionRules Rule, SelectionRules[] UnNeed)
  {
    SelectionRules NewRules;
    if (UnNeed == null)
    {
      return Rule;
    }
    if (UnNeed.Length == 0)
    {
      return Rule;
    }
    
    NewRules = Rule;
    foreach (SelectionRules TempRule in UnNeed)
    {
      // Subtracting clears exactly these bits only because this test has confirmed that they are
      // all present. A duplicate entry in UnNeed fails the test the second time, so it is not
      // subtracted twice.
      if ((NewRules & TempRule) == TempRule)
      {
        NewRules -= (int)TempRule;
      }
    }
    
    return NewRules;
  }
  /// <summary>
  /// Writes each saved value back by property name, in list order. Every element must be a
  /// ProValueRecord, or the cast throws. A null list or a null control does nothing.
  /// </summary>
  public static void RestorePros(object TheControl, System.Collections.ArrayList ProValueRecordObj)
  {
    if (ProValueRecordObj != null && TheControl != null)
    {
      foreach (object tempValueRecordObj in ProValueRecordObj)
      {
        var ValueRecord = (ProValueRecord)tempValueRecordObj;
        Command_X.SetObjectValue(TheControl, ValueRecord.ProName, ValueRecord.ProValue);
      }
    }
  }
  /// <summary>
  /// Takes the list by ref so that a null list can be replaced with a new one that the caller then
  /// holds. Old entries are cleared, so the list only reflects this call.
  /// </summary>
  public static void SavePros(object TheControl, string[] ProNames, ref System.Collections.ArrayList ProValueRecordObj)
  {
    if (ProValueRecordObj != null)
    {
      if (ProValueRecordObj.Count > 0)
      {
        ProValueRecordObj.Clear();
      }
    }
    else
    {
      ProValueRecordObj = [];
    }

    // With a null control or null names, the list is left empty, and a later RestorePros then
    // changes nothing.
    if (TheControl != null && ProNames != null)
    {
      foreach (string ProName in ProNames)
      {
        var TempValueRecord = new ProValueRecord
        {
          ProName = ProName,
          ProValue = Command_X.GetObjectValue(TheControl, ProName)
        };
        ProValueRecordObj.Add(TempValueRecord);
      }
    }
  }

  ///	<summary>
  ///	按名称设置对象的公共属性
  ///	</summary>
  public static void SetObjectValue(object obj, string name, object value) => obj.GetType().GetProperty(name).SetValue(obj, value, null);

  ///	<summary>
  ///	按名称读取对象的公共属性
  ///	</summary>
  public static object GetObjectValue(object obj, string name) => obj.GetType().GetProperty(name).GetValue(obj, null);

  ///	<summary>
  ///	通过属性描述符设置组件的属性,设计器会记录这个改动
  ///	</summary>
  public static void SetUIValue(object component, string name, object value) => TypeDescriptor.GetProperties(component)[name].SetValue(component, value);

  /// <summary>
  /// Takes over an existing native window. While SubClassed is true, each message goes to
  /// SubClassedWndProc first. A nonzero return from the handler means it handled the message and
  /// the default procedure is skipped. A zero return, or no handler, passes the message on.
  /// </summary>
  internal class SubClass : NativeWindow
  {
    private bool IsSubClassed;
    public delegate int SubClassWndProcEventHandler(ref Message m);
    public event SubClassWndProcEventHandler SubClassedWndProc;

    public SubClass(nint Handle, bool _SubClass)
    {
      AssignHandle(Handle);
      IsSubClassed = _SubClass;
    }

    public bool SubClassed
    {
      get => IsSubClassed;
      set => IsSubClassed = value;
    }

    public void CallDefaultWndProc(ref Message m)
    {
      base.WndProc(ref m);
    }
    public int HiWord(int Number)
    {
      return (Number >> 16) & 0xFFFF;
    }
    public int LoWord(int Number)
    {
      return Number & 0xFFFF;
    }

    /// <summary>
    /// Packs two 16-bit halves into one value. For example, MakeLong(3, 2) gives 0x00020003, and
    /// HiWord and LoWord of that value return 2 and 3.
    /// </summary>
    public int MakeLong(int LoWord, int HiWord)
    {
      return (HiWord << 16) | (LoWord & 0xFFFF);
    }
    /// <summary>
    /// The value is built as an int and then widened, so a high word of 0x8000 or more gives a
    /// negative nint.
    /// </summary>
    public nint MakeLParam(int LoWord, int HiWord)
    {
      return (HiWord << 16) | (LoWord & 0xFFFF);
    }
    private int OnSubClassedWndProc(ref Message m)
    {
      if (SubClassedWndProc != null)
      {
        return SubClassedWndProc(ref m);
      }

      return 0;
    }

    protected override void WndProc(ref Message m)
    {
      if (!IsSubClassed || OnSubClassedWndProc(ref m) == 0)
      {
        base.WndProc(ref m);
      }
    }
  }

  /// <summary>
  /// Constants passed to GetWindow and compared with Message.Msg. Only GW_CHILD, GW_HWNDNEXT and
  /// WM_PAINT are used by the combo box.
  /// </summary>
  internal class Win32
  {
    public Win32()
    {
    }

    public const int GW_CHILD = 5;
    public const int GW_HWNDFIRST = 0;
    public const int GW_HWNDLAST = 1;
    public const int GW_HWNDNEXT = 2;
    public const int GW_HWNDPREV = 3;
    public const int GW_OWNER = 4;
    public const int GWL_WNDPROC = (-4);
    public const int HC_ACTION = 0;
    public const int WH_CALLWNDPROC = 4;
    public const int WM_CREATE = 1;
    public const int WM_DESTROY = 2;
    public const int WM_NCCALCSIZE = 131;
    public const int WM_NCCREATE = 129;
    public const int WM_NCPAINT = 133;
    public const int WM_PAINT = 15;
    public const int WM_PRINT = 791;
    public const int WM_SHARED_MENU = 482;
    public const int WM_SHOWWINDOW = 24;
    public const int WM_WINDOWPOSCHANGING = 70;
  }

  ///	<summary>
  ///	控件属性的原有值
  ///	</summary>
  public struct ProValueRecord
  {
    /// <summary>
    /// Property name as given to SavePros; RestorePros looks it up again by reflection.
    /// </summary>
    public string ProName;
    public object ProValue;
  }

  ///	<summary>
  ///	皮肤元素信息
  ///	</summary>
  public struct SkinElement
  {
    public int ChildStyle;
    public string Event;
    public Bitmap SkinFile;
  }
}
