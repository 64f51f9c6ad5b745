using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace CssSpriteManager.Tests
{
    /// <summary>
    /// Helpers shared by the tests: images on disk, the main window's parts, and the protected
    /// handlers that Windows Forms calls for a drop or a key press.
    /// </summary>
    internal static class TestUtil
    {
        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cssspritetests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static Bitmap Solid(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            return bitmap;
        }

        internal static string WritePng(string folder, string name, int width, int height, Color color)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = Solid(width, height, color))
            {
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// A shown main window with the Windows Forms synchronization context, so that a
        /// BackgroundWorker reports back to this thread as it does in the program.
        /// </summary>
        internal static MainForm ShowMainForm()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static CanvasPanel Canvas(MainForm form)
        {
            return (CanvasPanel)form.Controls.Find("containerPanel", false)[0].Controls[0];
        }

        /// <summary>
        /// A menu item, in any menu, or a label of the status strip.
        /// </summary>
        internal static ToolStripItem Item(MainForm form, string name)
        {
            StatusStrip statusStrip = form.Controls.OfType<StatusStrip>().First();
            return Find(form.MainMenuStrip.Items, name) ?? statusStrip.Items[name];
        }

        private static ToolStripItem Find(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                ToolStripItem found = item.Name == name ? item : menuItem == null ? null : Find(menuItem.DropDownItems, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Drops the files on the canvas at a point in its own coordinates, through OnDragDrop.
        /// </summary>
        internal static void Drop(CanvasPanel canvas, Point point, params string[] files)
        {
            Point screen = canvas.PointToScreen(point);
            DataObject data = new DataObject(DataFormats.FileDrop, files);
            DragEventArgs e = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            Invoke(canvas, "OnDragDrop", e);
        }

        internal static void Press(Control control, Keys key)
        {
            Invoke(control, "OnKeyDown", new KeyEventArgs(key));
        }

        internal static PartsImagePanel Part(CanvasPanel canvas, string imageName)
        {
            return canvas.Controls.Cast<PartsImagePanel>().Single(panel => panel.ImageName == imageName);
        }

        internal static object Invoke(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(candidate => candidate.Name == method && candidate.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
