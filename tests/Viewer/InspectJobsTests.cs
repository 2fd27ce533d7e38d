using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using ImageViewer.BaseControl;
using ImageViewer.ClassLib;
using VenusEngine;
using Viewer;
using Xunit;
using Apli_Inspect = Bridge_Library.Apli_Inspect;

namespace Tests.Viewer
{
    /// <summary>
    /// The inspection panels (点検情報, 点検画像情報, 点検情報表示) and the image viewer (画像ビューア).
    /// Inspection data is the engine's (its reader of the plan): the tests hand it to the engine
    /// stand-in, then open the plan.
    /// </summary>
    public class InspectJobsTests
    {
        [Fact]
        public void FileOpenFillsTheInspectionListAndPhotosAndARowChoosesItsMembersPhotos()
        {
            using (Inspection data = new Inspection())
            {
                DataGridView grid = ViewerApp.Form<Form_Inspect>().InspectDataGridView;
                Assert.Equal(new[] { "部材", "損傷", "Weight", "写真", "旗上げ表示" },
                    grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
                Assert.Equal(DataGridViewContentAlignment.MiddleRight, grid.Columns[2].DefaultCellStyle.Alignment);
                Assert.Equal(new object[] { "主桁G1", "ひびわれ", "1.5", data.Photos[1], false, data.G1 },
                    Enumerable.Range(0, 6).Select(i => grid.Rows[0].Cells[i].Value));
                Assert.Equal(new object[] { "横桁C1", "腐食", DBNull.Value, data.Photos[2], false, data.C1 },
                    Enumerable.Range(0, 6).Select(i => grid.Rows[1].Cells[i].Value));

                Form_InspectImageList list = ViewerApp.Form<Form_InspectImageList>();
                Assert.Equal(new[] { "\n[G1-a]", "\n[G1-b]", "\n[C1-a]" }, list.AllListView.Items.Cast<ListViewItem>().Select(i => i.Text));
                using (Bitmap thumb = new Bitmap(list.AllImageList.Images[2]))
                {
                    // 80×60 with the 30×30 photo fitted in the middle (left half red).
                    Assert.Equal(new Size(80, 60), thumb.Size);
                    Assert.Equal(Color.Red.ToArgb(), thumb.GetPixel(30, 30).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), thumb.GetPixel(5, 30).ToArgb());
                }

                // The user chooses C1's row: its photos become the individual list.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Assert.Equal(new[] { "\n[C1-a]" }, list.IndividualListView.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.True(list.AllListView.Items[2].Selected);
            }
        }

        [Fact]
        public void InspectInfoShowsTheChosenMembersPropertiesAndStepsThroughItsPhotos()
        {
            using (Inspection data = new Inspection())
            {
                Form_InspectInfo info = ViewerApp.Form<Form_InspectInfo>();
                try
                {
                    Assert.Equal(0, Apli_Inspect.SetCurEntyId(data.G1));
                    // The view popup's 点検情報表示 (FormControl_MainView.Init takes it off the menu).
                    FormControl_MainView.Popup_Inspect();
                    ViewerApp.Pump();

                    Assert.Equal(new[] { "部材=主桁G1", "損傷=ひびわれ", "Weight=1.5", "写真=" + data.Photos[1] },
                        info.DetailDataGridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value));
                    Assert.Equal("1 / 2", info.label_Count.Text);
                    Assert.Equal("写真 [G1-a]", info.PicLabel.Text);
                    Assert.Equal(new Size(40, 20), info.InspectPictureBox.Image.Size);

                    info.button_Next.PerformClick();
                    Assert.Equal("2 / 2", info.label_Count.Text);
                    Assert.Equal("写真 [G1-b]", info.PicLabel.Text);
                    Assert.Equal(new Size(20, 40), info.InspectPictureBox.Image.Size);
                    Assert.False(info.button_Next.Enabled);
                    Assert.True(info.button_Back.Enabled);
                }
                finally
                {
                    info.Close();
                    Apli_Inspect.ClearCurEntyId();
                }
            }
        }

        [Fact]
        public void ShowImageOnAListedPhotoOpensItInTheImageWindow()
        {
            using (Inspection data = new Inspection())
            {
                Form_InspectImageList list = ViewerApp.Form<Form_InspectImageList>();
                Size shown = Size.Empty;
                try
                {
                    // The panel's own Show (nothing in the Viewer calls it).
                    FormControl_InspectImageList.Show();
                    list.tabControl1.SelectedIndex = 1;
                    Ui.Select(list.AllListView, 1);
                    Ui.Menu(list.contextMenuStrip1);
                    Assert.True(list.MenuItem_ShowImage.Enabled);
                    Assert.Empty(Modal<ImageViewer.ImageViewLight>(() => list.MenuItem_ShowImage.PerformClick(),
                        f => shown = ((PictureBox)f.Controls.Find("ultraPictureBox1", true)[0]).Image.Size));
                }
                finally
                {
                    list.Close();
                }
                Assert.Equal(new Size(20, 40), shown);
            }
        }

        [Fact]
        public void ImageViewerFitsZoomsToADraggedAreaAndRotates()
        {
            string dir = ViewerApp.TempDir("ImageViewer");
            string[] photos = { Photo(dir, "a.png", 40, 20), Photo(dir, "b.png", 20, 40), Photo(dir, "c.png", 30, 30) };
            FileTypes();

            Assert.Empty(Modal<ImageViewer.ImageViewer>(() => Apli_InspectManager.ShowImage(photos, 1), f =>
            {
                PictureBox box = (PictureBox)f.Controls.Find("PreviewPictureBox", true)[0];
                Size sz = box.ClientSize;
                Assert.Equal("2/3", Tool(f, "FileNumber").Text);

                // 全体表示: b.png (20×40) as large as the box allows.
                Tool(f, "ZoomAll").PerformClick();
                float fit = Math.Min(sz.Width / 20f, sz.Height / 40f);
                Assert.Equal(Percent(fit), Tool(f, "ZoomPerCombo").Text);
                Tool(f, "ZoomIN").PerformClick();
                Assert.Equal(Percent(fit * 1.2f), Tool(f, "ZoomPerCombo").Text);

                // 2点指示拡大: a 40×20 drag in the middle fills the box.
                Tool(f, "ZoomAll").PerformClick();
                Tool(f, "ZoomInArea").PerformClick();
                Point p1 = new Point(sz.Width / 2 - 20, sz.Height / 2 - 10), p2 = new Point(sz.Width / 2 + 20, sz.Height / 2 + 10);
                Mouse(box, "OnMouseDown", p1);
                Mouse(box, "OnMouseMove", p2);
                Mouse(box, "OnMouseUp", p2);
                Assert.Equal(Percent(fit * Math.Min(sz.Width / 40f, sz.Height / 20f)), Tool(f, "ZoomPerCombo").Text);

                // Left half red, right half blue; turned right, the red half is on top.
                Tool(f, "ZoomAll").PerformClick();
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }, Around((Bitmap)box.Image, 60, 0));
                Tool(f, "RotateRight").PerformClick();
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }, Around((Bitmap)box.Image, 0, 60));
            }));
        }

        [Fact]
        public void ImageViewerOpensADroppedFolderWithTheFileTypesOfItsSettings()
        {
            string start = Photo(ViewerApp.TempDir("ViewerFolder1"), "x.png", 10, 10);
            string dropped = ViewerApp.TempDir("ViewerFolder2");
            Photo(dropped, "b.png", 10, 10);
            Photo(dropped, "a.JPG", 10, 10, ImageFormat.Jpeg);
            Photo(dropped, "c.gif", 10, 10, ImageFormat.Gif);
            Photo(dropped, "e.psd", 10, 10);
            File.WriteAllText(Path.Combine(dropped, "d.txt"), "memo");
            FileTypes();

            // The form started with a program's arguments (program, file); nothing in the Viewer does.
            Assert.Empty(Modal<ImageViewer.ImageViewer>(() => { using (ImageViewer.ImageViewer v = new ImageViewer.ImageViewer(new[] { "ImageViewer.exe", start })) v.ShowDialog(); }, f =>
            {
                Assert.Equal(new[] { "x.png" }, Listed(f));
                DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { dropped }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                Raise(f, "OnDragEnter", e);
                Assert.Equal(DragDropEffects.Copy, e.Effect);
                Raise(f, "OnDragDrop", e);
                Assert.Equal(new[] { "a.JPG", "b.png", "c.gif" }, Listed(f));
                Assert.EndsWith(dropped, f.Text);
            }));
        }

        [Fact]
        public void ImageViewerReadsTheDatListAndDeletesIt()
        {
            string dir = ViewerApp.TempDir("ViewerDat");
            string dat = Path.Combine(dir, "list.dat");
            File.WriteAllLines(dat, new[]
            {
                "2\t橋梁A 点検写真",
                "全景.png\t全景\t2020/04/01\t" + Photo(dir, "a.png", 10, 10),
                "欠番.png\t欠番\t2020/04/02\t" + Path.Combine(dir, "none.png"),
                "損傷.png\t損傷\t2020/04/03\t" + Photo(dir, "b.png", 10, 10),
            });
            FileTypes();

            // Started with a .dat list, as another program hands it over; nothing in the Viewer does.
            Assert.Empty(Modal<ImageViewer.ImageViewer>(() => { using (ImageViewer.ImageViewer v = new ImageViewer.ImageViewer(dat)) v.ShowDialog(); }, f =>
            {
                Assert.Equal(new[] { "全景.png", "損傷.png" }, Listed(f));
                Assert.Equal("ファイル名：損傷.png\nタイトル：損傷\n登録日：2020/04/03", ((ListView)f.Controls.Find("FileListView", true)[0]).Items[1].ToolTipText);
                Assert.Equal("画像ビューア　　橋梁A 点検写真", f.Text);
                Assert.Equal("2/2", Tool(f, "FileNumber").Text);
            }));
            Assert.False(File.Exists(dat));
        }

        [Fact]
        public void PreviewPrintsOnePagePerImageWithTheHeadersAndFootersOfThePageSettings()
        {
            string dir = ViewerApp.TempDir("ViewerPrint");
            string[] photos = { Photo(dir, "a.png", 40, 20), Photo(dir, "b.png", 20, 40) };
            FileTypes();
            // What the page settings dialog's OK keeps (the dialog reads the printer's papers: none here).
            FMPageSettings.InputText = "点検記録";
            FMPageSettings.FontName = "DejaVu Sans";
            FMPageSettings.FontSize = 12f;
            FMPageSettings.LeftHeader = FMPageSettings.HeaderFooter.ファイル名;
            FMPageSettings.RightHeader = FMPageSettings.HeaderFooter.なし;
            FMPageSettings.LeftFooter = FMPageSettings.HeaderFooter.なし;
            FMPageSettings.RightFooter = FMPageSettings.HeaderFooter.入力文字列;
            FMPageSettings.CurPaperSize = new PaperSize("A4", 827, 1169);
            FMPageSettings.CurPaperSource = new PaperSource();
            FMPageSettings.Landscape = false;
            FMPageSettings.MargineLeft = FMPageSettings.MargineRight = FMPageSettings.MargineTop = FMPageSettings.MargineBottom = 10;
            List<Bitmap> pages = new List<Bitmap>();
            List<string> said = null;
            // A4 with 10 mm margins (hundredths of an inch).
            Rectangle margin = Rectangle.FromLTRB(39, 39, 827 - 39, 1169 - 39);
            try
            {
                Assert.Empty(Modal<ImageViewer.ImageViewer>(() => Apli_InspectManager.ShowImage(photos, 0), f =>
                    said = Modal<ImagePreviewDialog>(() => Tool(f, "Preview").PerformClick(),
                        p => pages.AddRange(Print(p.Document, new Rectangle(0, 0, 827, 1169), margin)))));
                // The dialog's own preview asks the printer for its pages (there is none: it says so).
                Assert.All(said, m => Assert.Contains("printer", m));

                Assert.Equal(2, pages.Count);
                // Left header: the file name; right footer: the text; no right header.
                Assert.True(Inked(pages[0], new Rectangle(margin.Left, margin.Top, margin.Width / 2, 15)));
                Assert.False(Inked(pages[0], new Rectangle(margin.Left + margin.Width / 2, margin.Top, margin.Width / 2, 15)));
                Assert.True(Inked(pages[1], new Rectangle(margin.Left + margin.Width / 2, margin.Bottom - 15, margin.Width / 2, 15)));
                // a.png across the width between them: red | blue.
                int y = margin.Top + margin.Height / 2;
                Assert.Equal(Color.Red.ToArgb(), pages[0].GetPixel(margin.Left + margin.Width / 4, y).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), pages[0].GetPixel(margin.Right - margin.Width / 4, y).ToArgb());
            }
            finally
            {
                FMPageSettings.CurPaperSize = null;
                pages.ForEach(p => p.Dispose());
            }
        }

        /// <summary>
        /// The image viewer's file types from the shipped App_Data/IVSetting.set. Its loader
        /// (InitializeSettingMaster) looks beside the entry program, and the test runner's AppDomain
        /// has none, so the list is read here as the loader reads it; the loader then keeps it.
        /// </summary>
        static void FileTypes()
        {
            ImageViewer.ImageViewerEnvironment.FileTypeList = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "IVSetting.set"))
                .Select(l => l.Split('\t')).Where(p => p.Length >= 2)
                .Select((p, i) => new FileTypeInfo { ID = i + 1, TypeName = p[0], FileExtend = p[1], ImageFlag = true }).ToList();
        }

        /// <summary>
        /// The document's pages as a print controller draws them, on bitmaps of the paper (bounds),
        /// inside the margins (Mono reads no page settings back without a printer).
        /// </summary>
        static List<Bitmap> Print(PrintDocument doc, Rectangle bounds, Rectangle margin)
        {
            List<Bitmap> pages = new List<Bitmap>();
            Raise(doc, "OnBeginPrint", new PrintEventArgs());
            PrintPageEventArgs e;
            do
            {
                Bitmap page = new Bitmap(bounds.Width, bounds.Height);
                pages.Add(page);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    e = new PrintPageEventArgs(g, margin, bounds, doc.DefaultPageSettings);
                    Raise(doc, "OnPrintPage", e);
                }
            } while (e.HasMorePages && pages.Count < 10);
            Raise(doc, "OnEndPrint", new PrintEventArgs());
            return pages;
        }

        static bool Inked(Bitmap page, Rectangle area)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5f) return true;
            return false;
        }

        static string Percent(float zoom)
        {
            return string.Format("{0:##0}%", zoom * 100f);
        }

        /// <summary>The shown pixels (dx, dy) before and after the middle of the picture.</summary>
        static int[] Around(Bitmap shown, int dx, int dy)
        {
            int x = shown.Width / 2, y = shown.Height / 2;
            return new[] { shown.GetPixel(x - dx, y - dy).ToArgb(), shown.GetPixel(x + dx, y + dy).ToArgb() };
        }

        static string[] Listed(Form viewer)
        {
            ListView files = (ListView)viewer.Controls.Find("FileListView", true)[0];
            return Enumerable.Range(0, files.VirtualListSize).Select(i => files.Items[i].Text).ToArray();
        }

        /// <summary>A w×h picture, its left half red and its right half blue.</summary>
        static string Photo(string dir, string name, int w, int h, ImageFormat format = null)
        {
            string path = Path.Combine(dir, name);
            using (Bitmap b = new Bitmap(w, h))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.FillRectangle(Brushes.Red, 0, 0, w / 2, h);
                g.FillRectangle(Brushes.Blue, w / 2, 0, w - w / 2, h);
                b.Save(path, format ?? ImageFormat.Png);
            }
            return path;
        }

        /// <summary>The first tool bar item of a tool key (the Infragistics stand-in names items by key).</summary>
        static ToolStripItem Tool(Control root, string key)
        {
            return Ui.Strips(root).SelectMany(s => Ui.Items(s.Items)).First(i => i.Name == key);
        }

        static void Mouse(Control c, string name, Point p)
        {
            Raise(c, name, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        /// <summary>Raises an event the way the user's action does (the protected On... method).</summary>
        static void Raise(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }

        static int modals;

        /// <summary>
        /// Runs open(), which shows a modal T; on it runs act and then closes it. Message boxes met
        /// on the way (also while act runs) are closed by the innermost call; their texts are returned.
        /// </summary>
        static List<string> Modal<T>(Action open, Action<T> act) where T : Form
        {
            List<string> said = new List<string>();
            ExceptionDispatchInfo error = null;
            bool acted = false;
            int level = ++modals;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
                if (f == null || level != modals) return;
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    said.Add((string)text.GetValue(f));
                    f.DialogResult = DialogResult.OK;
                    return;
                }
                if (acted || !(f is T)) return;
                acted = true;
                // Outside the tick, so that this timer goes on answering message boxes meanwhile.
                f.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        ViewerApp.Pump();
                        act((T)f);
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                    f.Close();
                }));
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                timer.Dispose();
                modals--;
            }
            if (error != null) error.Throw();
            Assert.True(acted, typeof(T).Name + " not shown; said: " + string.Join(" | ", said));
            return said;
        }

        /// <summary>
        /// Inspection data as the engine holds it after reading a plan (the list's properties, their
        /// alignment, the photo property, the records of G1 with two photos and C1 with one), then
        /// the plan opened as the file dialog's OK opens it. Taken away again at the end.
        /// </summary>
        sealed class Inspection : IDisposable
        {
            internal readonly int G1, C1;
            internal readonly string[] Photos;

            internal Inspection()
            {
                Assert.NotNull(ViewerApp.MainFrame);
                string dir = ViewerApp.TempDir("Inspect");
                Photos = new[] { Photo(dir, "G1-a.png", 40, 20), Photo(dir, "G1-b.png", 20, 40), Photo(dir, "C1-a.png", 30, 30) };
                G1 = VenusStore.Create(-1, 0, 0, 0, "G1");
                C1 = VenusStore.Create(-1, 0, 0, 0, "C1");
                VenusStore.Keep("inspect/list-property", "部材,損傷,Weight,写真");
                VenusStore.Keep("inspect/list-alignment", "部材#Left,損傷#Center,Weight#Right,写真#Left");
                VenusStore.Keep("inspect/image-property", "写真");
                VenusStore.Keep("inspect/" + G1, "部材=主桁G1,損傷=ひびわれ,Weight=1.5,写真=" + Photos[0] + ",写真=" + Photos[1]);
                VenusStore.Keep("inspect/" + C1, "部材=横桁C1,損傷=腐食,写真=" + Photos[2]);
                FormControl_MainFrame.FileRead(ViewerApp.ReservedPlan);
            }

            public void Dispose()
            {
                foreach (string key in new[] { "list-property", "list-alignment", "image-property", G1.ToString(), C1.ToString() })
                    VenusStore.Keep("inspect/" + key, null);
                VenusStore.Delete(G1);
                VenusStore.Delete(C1);
                FormControl_MainFrame.FileRead(ViewerApp.ReservedPlan);
            }
        }
    }
}
