/*
 * Horizontal scroll bar subclass with no members of its own.
 */
namespace ControlLibrary;

using System.Windows.Forms;

public class SkinHScrollBar : HScrollBar
{
}
