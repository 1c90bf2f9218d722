/*
 * Cycles advertisement images full-screen on a non-primary monitor. ShowOnSecondScreen decides
 * whether to show at all and builds the form. The constructor sizes it to that screen, shows the
 * first image at once and starts a timer whose every tick calls ShowNext, which advances through
 * the file list and wraps. CloseForm stops the timer before closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosUI.PicManager;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 第二个显示器（顾客看的屏幕）上轮流显示下载的广告图片
    /// </summary>
    public class AdvShowForm : Form
    {
        private PictureBox picture;
        private Timer timer;
        private List<string> files;
        /// <summary>
        /// Starts at -1 so the first ShowNext call shows file 0.
        /// </summary>
        private int index = -1;

        private AdvShowForm(Screen screen, List<string> files)
        {
            this.files = files;
            picture = new PictureBox();
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.BackColor = Color.Black;
            Controls.Add(picture);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Bounds = screen.Bounds;
            timer = new Timer();
            // The setting is in seconds and is raised to at least 1, so 0 or a negative value
            // gives a 1000 ms interval.
            timer.Interval = Math.Max(PosConfigInfo.frequencysecond, 1) * 1000;
            timer.Tick += (sender, e) => ShowNext();
            // The first image appears immediately instead of after the first interval.
            ShowNext();
            timer.Start();
        }

        /// <summary>
        /// 有第二个显示器、启用了广告图片且有下载的图片时显示广告，否则为 null
        /// </summary>
        internal static AdvShowForm ShowOnSecondScreen(Form owner)
        {
            if (Screen.AllScreens.Length < 2 || !PosConfigInfo.displayadvpic) return null;
            List<string> files = PtypeManager.GetPosAdvertismentFilename();
            if (files == null || files.Count == 0) return null;
            // Prefers a non-primary screen; index 1 is used only if none is marked non-primary.
            Screen second = Array.Find(Screen.AllScreens, s => !s.Primary) ?? Screen.AllScreens[1];
            AdvShowForm form = new AdvShowForm(second, files);
            form.Show(owner);
            return form;
        }

        private void ShowNext()
        {
            // Wraps with modulo: with 3 files the index runs 0, 1, 2, 0. files.Count is above zero
            // because ShowOnSecondScreen returns early otherwise.
            index = (index + 1) % files.Count;
            Image old = picture.Image;
            picture.Image = PicUtils.GetPic(files[index]);
            // The previous image is disposed only after the PictureBox holds the new one, so it
            // never displays a disposed image.
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// 关闭广告
        /// </summary>
        internal void CloseForm()
        {
            timer.Stop();
            Close();
        }
    }
}
