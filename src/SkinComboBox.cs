/*
 * Draws a ComboBox with skins: when the theme is "蜂鸟", each WM_PAINT reshapes the control region
 * and then draws skin bitmaps over the default paint. The bitmaps come from the SkinForm that
 * contains the control. Mouse and drop-down events set NowSkin and IsHover, and RefreshSkin reads
 * them to choose the normal, highlight, pressed or disabled bitmap. Before the theme leaves "标准",
 * the setter saves FlatStyle and DropDownWidth, and it restores them when the theme returns.
 * Height is locked to ComboBoxHeight, and list items are owner-drawn, with optional images from
 * ImageListData.
 */
namespace ControlLibrary;

#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion

public class SkinComboBox : ComboBox
{

  private UIImageListData _ImageListData;
  private Bitmap Now_DropButton_Bitmap;
  private Bitmap Now_InputBox_Bitmap;
  /// <summary>
  /// Cleared while ItemHeight or Region is being changed. During that time a WM_PAINT in the "蜂鸟"
  /// branch is not passed on, so the region change does not start a nested skin paint.
  /// </summary>
  private bool CanPrint = true;
  /// <summary>
  /// Fixed control height applied by SetBoundsCore: 20 under "标准" and 22 under "蜂鸟". ItemHeight is
  /// kept at this value minus 6.
  /// </summary>
  private int ComboBoxHeight = 20;
  /// <summary>
  /// Holds the last hover state string, or "" when the mouse is outside. WndProc widens the region
  /// when the value starts with "OnMouseOver".
  /// </summary>
  private string IsHover = "";
  private System.Windows.Forms.ImageList _ImgList;
  /// <summary>
  /// One of "Normal", "OnMouseDown", "OnMouseOver_DropDown" or "OnMouseOver_InputBox". RefreshSkin
  /// maps each value to a bitmap pair.
  /// </summary>
  private string NowSkin = "Normal";
  /// <summary>
  /// Properties that the "蜂鸟" theme changes; they are saved so the "标准" theme can put them back.
  /// </summary>
  private string[] ProNames = new string[] { "FlatStyle", "DropDownWidth" };
  private System.Collections.ArrayList ProValuesRecord;

  ////皮肤滤镜文件
  private Bitmap This_DropButton_Disable_Bitmap;
  private Bitmap This_DropButton_Highlight_Bitmap;
  private Bitmap This_DropButton_Normal_Bitmap;
  private Bitmap This_DropButton_Pressed_Bitmap;
  private Bitmap This_InputBox_Disable_Bitmap;
  private Bitmap This_InputBox_Highlight_Bitmap;
  private Bitmap This_InputBox_Normal_Bitmap;
  /// <summary>
  /// Wraps the native Edit child found by FixInputBox. No handler is attached here, so its messages
  /// still reach the default procedure.
  /// </summary>
  private Command_X.SubClass scEdit;
  private bool scEditFound;
  private SkinSettingRecord skinSettingRecord;
  private string skinStyle;
  private string skinTheme = "标准";
  ////使用的皮肤主题
  public SkinComboBox()
  {
    SetStyle(ControlStyles.AllPaintingInWmPaint, true);
    SetStyle(ControlStyles.DoubleBuffer, true);
    this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
    this.ItemHeight = 14;

    // Records the constructor's FlatStyle and DropDownWidth, so the list already holds values even
    // before any theme change.
    Command_X.SavePros(this, ProNames, ref ProValuesRecord);
  }

  /// <summary>
  /// Walks the child windows in order from the first child, using GW_HWNDNEXT, until a window of
  /// class "Edit" is found. A DropDownList style combo box has no such child, and scEdit then stays
  /// null.
  /// </summary>
  private void FixInputBox()
  {
    var TempWnd = USER32.GetWindow(this.Handle, Command_X.Win32.GW_CHILD);

    do
    {
      // The buffer has room for 32 characters plus one. Only the length returned by GetClassName
      // is used to build the string.
      var sName = new char[33];
      var iLen = USER32.GetClassName(TempWnd, sName, 32);
      var ClassName = new string(sName, 0, iLen);

      if (ClassName == "Edit")
      {
        scEdit = new Command_X.SubClass(TempWnd, true);
        break;
      }

      TempWnd = USER32.GetWindow(TempWnd, Command_X.Win32.GW_HWNDNEXT);
    } while (TempWnd != IntPtr.Zero);
  }

  ///	<summary>
  ///	载入皮肤
  ///	</summary>
  private bool LoadSkinSetting()
  {
    Form FindFormTemp;
    SkinForm MySkinForm;
    try
    {
      // After a record has loaded, it is reused until SkinStyle clears it, so the form lookup
      // happens only once.
      if (skinSettingRecord != null)
      {
        return true;
      }

      FindFormTemp = FindForm();

      if (FindFormTemp is not SkinForm)
      {
        return false;
      }

      MySkinForm = (SkinForm)FindFormTemp;
      skinSettingRecord = MySkinForm.skinSettingCollection.GetSkinSetting(GetType(), skinStyle);

      if (skinSettingRecord == null)
      {
        return false;
      }

      // The bitmaps are taken by position: 0 to 3 are the drop button in normal, highlight,
      // pressed and disabled states, and 4 to 6 are the input box in normal, highlight and
      // disabled states. With fewer than seven, no bitmap is assigned, but the method still
      // returns true.
      if (skinSettingRecord.BitmapArrayList.Count >= 7)
      {
        This_DropButton_Normal_Bitmap = (Bitmap)skinSettingRecord.BitmapArrayList[0];
        This_DropButton_Highlight_Bitmap = (Bitmap)skinSettingRecord.BitmapArrayList[1];
        This_DropButton_Pressed_Bitmap = (Bitmap)skinSettingRecord.BitmapArrayList[2];
        This_DropButton_Disable_Bitmap = (Bitmap)skinSettingRecord.BitmapArrayList[3];
        This_InputBox_Normal_Bitmap = (Bitmap)skinSettingRecord.BitmapArrayList[4];
        This_InputBox_Highlight_Bitmap = (Bitmap)skinSettingRecord.BitmapArrayList[5];
        This_InputBox_Disable_Bitmap = (Bitmap)skinSettingRecord.BitmapArrayList[6];
      }
    }
    catch (Exception)
    {
      return false;
    }

    return true;
  }

  ///	<summary>
  ///	和涉及皮肤有关的事情
  ///	</summary>
  protected override void OnCreateControl()
  {
    base.OnCreateControl();
    FixInputBox();
    // ImageList creation and filling are done through a 10 ms timer, so ReflashImgList runs after
    // control creation has finished. If ImageListData is still null then, ReflashImgList disposes
    // this list again.
    _ImgList = new System.Windows.Forms.ImageList();
    _ImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
    Timer TempTimer = new();
    TempTimer.Interval = 10;
    TempTimer.Tick += TempTimer_Tick;
    TempTimer.Enabled = true;
  }

  ///	<summary>
  ///	自定义ComboBox,左侧是ImageList,右侧是字符串
  ///	</summary>
  protected override void OnDrawItem(DrawItemEventArgs e)
  {
    base.OnDrawItem(e);

    // A negative index means there is no item to draw, for example for the edit area of an empty
    // list, so nothing is painted.
    if (e.Index < 0)
    {
      return;
    }

    if (skinTheme == "蜂鸟")
    {
      Image UseImage;
      var X = 6;
      if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
      {
        var tempSolidBrush = new SolidBrush(Color.FromArgb(96, 145, 234));
        // Under "蜂鸟", the selection bar is inset 2 pixels on each side and is one pixel shorter
        // than the item, so the list border stays visible.
        e.Graphics.FillRectangle(tempSolidBrush, 2, e.Bounds.Y, e.Bounds.Width - 4, e.Bounds.Height - 1);
        if (_ImgList != null)
        {
          if (_ImgList.Images.Count > e.Index)
          {
            UseImage = _ImgList.Images[e.Index];
            e.Graphics.DrawImage(UseImage, X, e.Bounds.Y, UseImage.Width, UseImage.Height);
          }

          // Text moves past the image slot whenever an ImageList exists, even for items without an
          // image. With 16-pixel images, text starts at x = 6 + 16 + 2 = 24.
          X += _ImgList.ImageSize.Width + 2;
        }

        e.Graphics.DrawString(Items[e.Index].ToString(), Font, Brushes.White, new RectangleF(X, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height));
        tempSolidBrush.Dispose();
      }
      else
      {
        e.Graphics.FillRectangle(Brushes.White, e.Bounds);
        if (_ImgList != null)
        {
          if (_ImgList.Images.Count > e.Index)
          {
            UseImage = _ImgList.Images[e.Index];
            e.Graphics.DrawImage(UseImage, X, e.Bounds.Y, UseImage.Width, UseImage.Height);
          }

          X += _ImgList.ImageSize.Width + 2;
        }

        e.Graphics.DrawString(Items[e.Index].ToString(), Font, Brushes.Black, new RectangleF(X, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height));
      }
    }
    else
    {
      Image UseImage;
      var X = 6;
      var OffSetY = 0;
      if (_ImgList != null)
      {
        // Centres the text on taller images, using the 14-pixel item height. A 20-pixel image
        // gives (20 - 14) / 2 = 3, and smaller images are clamped to 0.
        OffSetY = (_ImgList.ImageSize.Height - 14) / 2;
        if (OffSetY < 0)
        {
          OffSetY = 0;
        }
      }

      if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
      {
        var tempSolidBrush = new SolidBrush(SystemColors.Highlight);
        e.Graphics.FillRectangle(tempSolidBrush, e.Bounds);
        if (_ImgList != null)
        {
          if (_ImgList.Images.Count > e.Index)
          {
            UseImage = _ImgList.Images[e.Index];
            e.Graphics.DrawImage(UseImage, X, e.Bounds.Y, UseImage.Width, UseImage.Height);
          }

          X += _ImgList.ImageSize.Width + 2;
        }

        e.Graphics.DrawString(Items[e.Index].ToString(), Font, Brushes.White, new RectangleF(X, e.Bounds.Y + 1 + OffSetY, e.Bounds.Width, e.Bounds.Height));
        tempSolidBrush.Dispose();
      }
      else
      {
        e.Graphics.FillRectangle(Brushes.White, e.Bounds);
        if (_ImgList != null)
        {
          if (_ImgList.Images.Count > e.Index)
          {
            UseImage = _ImgList.Images[e.Index];
            e.Graphics.DrawImage(UseImage, X, e.Bounds.Y, UseImage.Width, UseImage.Height);
          }

          X += _ImgList.ImageSize.Width + 2;
        }

        e.Graphics.DrawString(Items[e.Index].ToString(), Font, Brushes.Black, new RectangleF(X, e.Bounds.Y + 1 + OffSetY, e.Bounds.Width, e.Bounds.Height));
      }
    }
  }

  ///	<summary>
  ///	下拉后
  ///	</summary>
  protected override void OnDropDown(EventArgs e)
  {
    base.OnDropDown(e);

    if (UsingSkin())
    {
      // Invalidates only when the state actually changes, so repeated events do not cause extra
      // repaints.
      var OriNowSkin = NowSkin;
      NowSkin = "OnMouseDown";
      if (OriNowSkin != NowSkin)
      {
        Invalidate();
      }
    }
  }

  ///	<summary>
  ///	下拉关闭后
  ///	</summary>
  protected override void OnDropDownClosed(EventArgs e)
  {
    base.OnDropDownClosed(e);

    if (UsingSkin())
    {
      var OriNowSkin = NowSkin;
      NowSkin = "Normal";
      if (OriNowSkin != NowSkin)
      {
        Invalidate();
      }
    }
  }

  ///	<summary>
  ///	可用状态改变后
  ///	</summary>
  protected override void OnEnabledChanged(EventArgs e)
  {
    base.OnEnabledChanged(e);

    if (UsingSkin())
    {
      Invalidate();
    }
  }

  ///	<summary>
  ///	当鼠标离开后
  ///	</summary>
  protected override void OnMouseLeave(EventArgs e)
  {
    base.OnMouseLeave(e);

    if (UsingSkin())
    {
      var OriIsHover = IsHover;
      var OriNowSkin = NowSkin;
      IsHover = "";
      NowSkin = "Normal";
      if (OriNowSkin != NowSkin || OriIsHover != IsHover)
      {
        Invalidate();
      }
    }
  }

  ///	<summary>
  ///	鼠标移动事件
  ///	</summary>
  protected override void OnMouseMove(MouseEventArgs e)
  {
    base.OnMouseMove(e);

    if (UsingSkin())
    {
      var OriIsHover = IsHover;
      var OriNowSkin = NowSkin;

      // A DropDownList has no separate edit area, so the whole control counts as the button.
      // Otherwise the rightmost 22 pixels count as the button: for a width of 120, X above 98
      // highlights the button.
      if (DropDownStyle == ComboBoxStyle.DropDownList)
      {
        NowSkin = "OnMouseOver_DropDown";
      }
      else if (e.Location.X > Width - 22)
      {
        NowSkin = "OnMouseOver_DropDown";
      }
      else
      {
        NowSkin = "OnMouseOver_InputBox";
      }

      IsHover = NowSkin;
      if (OriNowSkin != NowSkin || OriIsHover != IsHover)
      {
        Invalidate();
      }
    }
  }

  ///	<summary>
  ///	当下拉后选择项改变时
  ///	</summary>
  protected override void OnSelectedIndexChanged(EventArgs e)
  {
    base.OnSelectedIndexChanged(e);
    // Repaints so that the skin paint redraws the selected text, which RefreshSkin draws itself
    // for DropDownList.
    Invalidate();
  }

  ///	<summary>
  ///	刷新下拉列表的ImageList
  ///	</summary>
  public void ReflashImgList()
  {
    // The ImageListData setter does not call this method, so changes to it show only after this
    // method runs. Images are cloned, so disposing the list does not dispose the caller's images.
    if (_ImageListData == null)
    {
      if (_ImgList != null)
      {
        _ImgList.Images.Clear();
        _ImgList.Dispose();
      }

      _ImgList = null;
      ItemHeight = 14;
    }
    else
    {
      if (_ImgList == null)
      {
        _ImgList = new System.Windows.Forms.ImageList();
        _ImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      }

      _ImgList.Images.Clear();
      _ImgList.ImageSize = ImageListData.ImgSize;
      foreach (Image NewImage in _ImageListData.ImgList)
      {
        _ImgList.Images.Add((Image)NewImage.Clone());
      }

      ItemHeight = 16;
    }

    Invalidate();
  }

  ///	<summary>
  ///	刷新皮肤
  ///	</summary>
  private void RefreshSkin()
  {
    var tGraphics = CreateGraphics();
    RefreshSkin(tGraphics);
    tGraphics.Dispose();
  }

  ///	<summary>
  ///	刷新皮肤
  ///	</summary>
  private void RefreshSkin(Graphics g)
  {
    LoadSkinSetting();
    CanPrint = false;

    // ItemHeight is kept in step with ComboBoxHeight, because the theme setter and ReflashImgList
    // can change it. CanPrint blocks the skin branch of WndProc while this is set.
    if (ItemHeight != ComboBoxHeight - 6)
      ItemHeight = ComboBoxHeight - 6;

    CanPrint = true;

    ////没有皮肤窗体或皮肤设置不足7张位图时没有载入位图,保持标准外观
    if (This_DropButton_Normal_Bitmap == null)
    {
      return;
    }

    // Disabled takes priority over design mode and NowSkin. Only in the enabled branch is the
    // drop-button bitmap made transparent.
    if (!Enabled)
    {
      Now_DropButton_Bitmap = This_DropButton_Disable_Bitmap;
      Now_InputBox_Bitmap = This_InputBox_Disable_Bitmap;
    }
    else
    {
      if (DesignMode)
      {
        Now_DropButton_Bitmap = This_DropButton_Normal_Bitmap;
        Now_InputBox_Bitmap = This_InputBox_Normal_Bitmap;
      }
      else
      {
        switch (NowSkin)
        {
          case "OnMouseDown":
            Now_DropButton_Bitmap = This_DropButton_Pressed_Bitmap;
            Now_InputBox_Bitmap = This_InputBox_Highlight_Bitmap;
            break;
          case "OnMouseOver_DropDown":
            Now_DropButton_Bitmap = This_DropButton_Highlight_Bitmap;
            Now_InputBox_Bitmap = This_InputBox_Highlight_Bitmap;
            break;
          case "OnMouseOver_InputBox":
            Now_DropButton_Bitmap = This_DropButton_Normal_Bitmap;
            Now_InputBox_Bitmap = This_InputBox_Highlight_Bitmap;
            break;
          default:
            Now_DropButton_Bitmap = This_DropButton_Normal_Bitmap;
            Now_InputBox_Bitmap = This_InputBox_Normal_Bitmap;
            break;
        }
      }

      Now_DropButton_Bitmap.MakeTransparent(SkinCommand.transparentColor);
    }

    try
    {
      Bitmap BackStore = new(Width, Height);
      Graphics G1 = Graphics.FromImage(BackStore);

      // The input box bitmap is split at its centre. For example, a 20x22 bitmap gives xLine 10
      // and yLine 11, so the fill colour comes from its middle pixel.
      Command_X.DrawVCL(G1, new Rectangle(0, 0, Width, Height), Now_InputBox_Bitmap, Now_InputBox_Bitmap.Width / 2, Now_InputBox_Bitmap.Height / 2, SkinCommand.transparentColor);
      if (DropDownStyle == ComboBoxStyle.DropDownList && SelectedIndex != -1)
      {
        // In DropDownList style, the selected text is drawn at a fixed (5,5), because the back
        // buffer covers the default text.
        G1.DrawString(SelectedItem.ToString(), Font, Brushes.Black, 5, 5);
      }

      // The drop button is placed against the right edge at its own size, and the finished buffer
      // is then copied over the default paint. Any exception here is discarded and the default
      // paint stays on screen.
      G1.DrawImage(Now_DropButton_Bitmap, Width - Now_DropButton_Bitmap.Width, 0, Now_DropButton_Bitmap.Width, Now_DropButton_Bitmap.Height);
      g.DrawImage(BackStore, 0, 0, Width, Height);
      G1.Dispose();
      BackStore.Dispose();
      G1 = null;
      BackStore = null;
    }
    catch (Exception)
    {
    }
  }

  ///	<summary>
  ///	强制改动控件高度
  ///	</summary>
  protected override void SetBoundsCore(
  int x,
  int y,
  int width,
  int height,
  BoundsSpecified specified)
  {
    // The requested height is ignored. A request of 30 gives 20 under "标准" or 22 under "蜂鸟".
    base.SetBoundsCore(x, y, width, ComboBoxHeight, specified);
  }

  ///	<summary>
  ///	延迟设置值
  ///	</summary>
  private void TempTimer_Tick(object sender, EventArgs e)
  {
    var TempTimer = (Timer)sender;
    // The timer is stopped and disposed on its first tick, so the image list is filled only once.
    TempTimer.Enabled = false;
    TempTimer.Dispose();
    ReflashImgList();
    Invalidate();
  }

  ///	<summary>
  ///	是否使用皮肤
  ///	</summary>
  private bool UsingSkin()
  {
    // Any theme other than "标准" counts as skinned for the hover and drop-down state tracking, but
    // only "蜂鸟" repaints with bitmaps.
    return skinTheme != "标准";
  }

  ///	<summary>
  ///	利用这个事件拦截和WM_PAINT相关的消息
  ///	</summary>
  protected override void WndProc(ref Message m)
  {
    if (m.Msg is Command_X.Win32.WM_PAINT)
    {
      GraphicsPath MyGraphicsPath;
      switch (skinTheme)
      {
        case "蜂鸟":
          ////虽然这里canprint的时候不能改形状,但是这是必然的,可能是win32的某个结构导致的
          if (!CanPrint)
          {
            break;
          }

          // The region is inset by one pixel at rest and when disabled, and covers the full bounds
          // when dropped down or hovered, so the outer border shows only when the control is
          // active.
          MyGraphicsPath = new GraphicsPath();
          if (!Enabled)
          {
            MyGraphicsPath.AddRectangle(new Rectangle(1, 1, Width - 2, Height - 2));
          }
          else if (DroppedDown || IsHover.StartsWith("OnMouseOver"))
          {
            MyGraphicsPath.AddRectangle(new Rectangle(0, 0, Width, Height));
          }
          else
          {
            MyGraphicsPath.AddRectangle(new Rectangle(1, 1, Width - 2, Height - 2));
          }

          // The old region is disposed only after the new one has been assigned, so the control
          // always has a valid region.
          CanPrint = false;
          var OldRegion = this.Region;
          this.Region = new Region(MyGraphicsPath);
          OldRegion?.Dispose();
          MyGraphicsPath.Dispose();
          CanPrint = true;
          // The default paint runs first and RefreshSkin then draws over it; reversing the order
          // would hide the skin.
          base.WndProc(ref m);
          RefreshSkin();
          break;
        default:
          base.WndProc(ref m);
          break;
      }
    }
    else
    {
      base.WndProc(ref m);
    }
  }

  #region "属性"
  ///	<summary>
  ///	图片数据
  ///	</summary>
  [Browsable(false)]
  public UIImageListData ImageListData
  {
    get => _ImageListData;
    set => _ImageListData = value;
  }

  ///	<summary>
  ///	皮肤的风格
  ///	</summary>
  [Description("同一皮肤主题下具有的不同风格")]
  [DefaultValue("Default")]
  [Category("皮肤")]
  [Browsable(true)]
  public string SkinStyle
  {
    get => skinStyle;
    set
    {
      // Bitmap fields loaded for the old style stay in place until a new record with at least
      // seven bitmaps replaces them.
      if (skinStyle != value)
      {
        skinStyle = value;
        ////换了风格,下次绘制时重新载入皮肤设置
        skinSettingRecord = null;
        Invalidate();
      }
    }
  }

  ///	<summary>
  ///	皮肤的主题
  ///	</summary>
  [Browsable(true)]
  [Description("皮肤的主题")]
  [DefaultValue("Default")]
  [Category("皮肤")]
  public string SkinTheme
  {
    get => skinTheme;
    set
    {
      if (skinTheme != value)
      {
        // Saving happens only when leaving "标准" and before any property changes below, so
        // RestorePros returns the control to its appearance before skinning.
        if (skinTheme == "标准")
        {
          Command_X.SavePros(this, ProNames, ref ProValuesRecord);
        }

        skinTheme = value;
        if (skinTheme == "蜂鸟")
        {
          if (FlatStyle != FlatStyle.Flat)
          {
            FlatStyle = FlatStyle.Flat;
          }

          // Under "蜂鸟", the height becomes 22 and ItemHeight becomes 16. Height takes effect
          // through SetBoundsCore the next time bounds are set.
          DropDownWidth = 56;
          ComboBoxHeight = 22;
        }
        else if (skinTheme == "标准")
        {
          Command_X.RestorePros(this, ProValuesRecord);
          // Resets the region to the full bounds, replacing the inset region that "蜂鸟" set.
          var GP = new GraphicsPath();
          GP.AddRectangle(new Rectangle(0, 0, Width, Height));
          this.Region = new Region(GP);
          GP.Dispose();
          ComboBoxHeight = 20;
        }

        // Themes other than "蜂鸟" and "标准" keep the current ComboBoxHeight, so 20 gives 14 and 22
        // gives 16.
        ItemHeight = ComboBoxHeight - 6;

        Invalidate();
      }
    }
  }
  #endregion
}
