using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ControlLibrary.Tests
{
    static class Helpers
    {
        /// <summary>Shows the controls on a new UIForm, as a program would, and lets the queue run.</summary>
        public static UIForm Show(params Control[] controls)
        {
            var form = new UIForm { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(400, 300) };
            form.Controls.AddRange(controls);
            form.Show();
            Pump();
            return form;
        }

        public static void Pump(int milliseconds = 50)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            do { Application.DoEvents(); } while (DateTime.Now < end);
        }

        static readonly Dictionary<Control, ToolTip> toolTips = new Dictionary<Control, ToolTip>();

        /// <summary>Records each ToolTip.SetToolTip through Mono's ToolTip hook-up event.</summary>
        static Helpers()
        {
            var field = typeof(ToolTip).GetField("UIAToolTipHookUp", BindingFlags.NonPublic | BindingFlags.Static);
            ControlEventHandler record = (sender, e) => toolTips[e.Control] = (ToolTip)sender;
            field.SetValue(null, Delegate.Combine((Delegate)field.GetValue(null), record));
        }

        /// <summary>The ToolTip that SetToolTip was last called on for the control, or null.</summary>
        public static ToolTip ToolTipOf(Control control) => toolTips.TryGetValue(control, out var toolTip) ? toolTip : null;

        /// <summary>Raises a protected On... method, as WinForms does when the event arrives.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>Creates the component in a design host whose view is shown: DesignMode is on and its designer is attached.</summary>
        public static T Design<T>(out IDesignerHost host, Action<T> setUp = null) where T : IComponent
        {
            var surface = new DesignSurface(typeof(Form));
            host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            var component = (T)host.CreateComponent(typeof(T));
            setUp?.Invoke(component);
            if (component is Control control && !(control is ToolStripDropDown)) ((Form)host.RootComponent).Controls.Add(control);
            var view = new Form();
            ((Control)surface.View).Parent = view;
            view.Show();
            Pump();
            return component;
        }

        /// <summary>A private field of the object, as declared by its type.</summary>
        public static T Field<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>Runs the action, closing each message box it shows; returns their texts.</summary>
        public static List<string> AnswerMessageBoxes(Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in new ArrayList(Application.OpenForms))
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(Field<string>(form, "msgbox_text"));
                        form.Close();
                    }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return texts;
        }

        public static Bitmap Solid(Color color, int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }

        /// <summary>Image list data of one 8x8 square of each colour.</summary>
        public static UIImageListData Images(params Color[] colors)
        {
            var data = new UIImageListData { ImgSize = new Size(8, 8) };
            foreach (var color in colors) data.ImgList.Add(Solid(color, 8, 8));
            return data;
        }

        public static Bitmap Draw(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }
    }
}
