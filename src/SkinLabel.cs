/*
 * Label subclass with no members of its own.
 */
namespace ControlLibrary;

using System.Windows.Forms;

public class SkinLabel : Label
{
}
