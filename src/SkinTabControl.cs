/*
 * Declares a TabControl subclass with no added members; it behaves as the base class.
 */
namespace ControlLibrary;

using System.Windows.Forms;

public class SkinTabControl : TabControl
{
}
