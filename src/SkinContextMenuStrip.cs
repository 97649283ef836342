/*
 * Declares a ContextMenuStrip subclass with no added members; it behaves as the base class.
 */
namespace ControlLibrary;

using System.Windows.Forms;
using System.Windows.Forms.Design;

public class SkinContextMenuStrip : ContextMenuStrip
{
}
