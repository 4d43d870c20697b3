/*
 * Removes leftover resources once the product's uninstall has finished. The constructor hooks
 * AfterUninstall to afterun. afterun reads the install folder from the registry and asks the user
 * for confirmation. It then sweeps two fixed name lists, one of folders and one of files, first in
 * that folder and then in a fixed subfolder beneath it. DeleteFolder removes each folder
 * recursively and ignores every error, so one locked item does not stop the sweep.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Linq;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;

namespace InstallComponent
{
    /// <summary>
    /// MyInstaller类一定要加RunInstallerAttribute，并设置为true，否则卸载功能无法有效执行
    /// </summary>

    #region MyInstaller类

    [RunInstallerAttribute(true)]
    public class MyInstaller : Installer
    {
        /// <summary>
        /// Folder names, relative to the install folder, that afterun removes in both passes; empty
        /// entries are skipped.
        /// </summary>
        private List<string> dirList = new List<string>() { "main", "荔壳记忆", "plantimg" };
        /// <summary>
        /// File names removed in both passes alongside dirList; each is joined to the folder with a
        /// backslash, so entries must be plain names or relative paths.
        /// </summary>
        private List<string> fileList = new List<string>() { "AxInterop.DSOFramer.dll", "AxInterop.ShockwaveFlashObjects.dll", "AxInterop.WMPLib.dll", "Common.dll", "Interop.DSOFramer.dll", "Interop.ShockwaveFlashObjects.dll", "Interop.WMPLib.dll", "TorvaRa.Common.Log.dll", "stdole.dll", "vcredist2013_x86.exe", "新建文本文档 (3).txt" };
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 构造函数

        /// <summary>
        /// Registering the handler here makes it run after the base Installer has finished its own
        /// uninstall steps.
        /// </summary>
        public MyInstaller()
        {
            // 该调用是设计器需要的。
            InitializeComponent();

            // 设置卸载事件后方法
            this.AfterUninstall += new InstallEventHandler(afterun);
        }

        #endregion

        /// <summary>
        /// 设置卸载事件后的方法，在此方法中做一些的操作，如删除特定文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void afterun(object sender, InstallEventArgs e)
        {
            // If the key is absent, nothing is deleted and no prompt is shown.
            RegistryKey key = Registry.ClassesRoot.OpenSubKey("BrateTro.PlatForm", true);
            if (key != null)
            {
                // This value is the folder both passes work from; for example, C:\App gives
                // C:\App\main in the first pass.
                String installPath = key.GetValue("Path").ToString();
                // Only a Yes answer deletes anything; No skips straight to closing the key.
                if (MessageBox.Show("您是否删除学习云下载的资源？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // First pass: folders directly under the install folder.
                    for (int i=0;i< dirList.Count();i++)
                    {
                        if(!string.IsNullOrEmpty(dirList[i]))
                        {
                            if (System.IO.Directory.Exists(installPath + @"\" + dirList[i]))
                                DeleteFolder(installPath + @"\" + dirList[i]);
                        }
                    }
                    for (int j = 0; j < fileList.Count(); j++)
                    {
                        if (!string.IsNullOrEmpty(fileList[j]))
                        {
                            // As in DeleteFolder, each delete is in its own try, so a locked file
                            // does not stop the remaining items or the second pass.
                            if (System.IO.File.Exists(installPath + @"\" + fileList[j]))
                            {
                                try
                                {
                                    System.IO.File.Delete(installPath + @"\" + fileList[j]);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    // The second pass repeats both loops one level down, so with the example above
                    // C:\App\main is followed by main under the subfolder appended here.
                    installPath = installPath + @"\学习云";
                    for (int i = 0; i < dirList.Count(); i++)
                    {
                        if (!string.IsNullOrEmpty(dirList[i]))
                        {
                            if (System.IO.Directory.Exists(installPath + @"\" + dirList[i]))
                                DeleteFolder(installPath + @"\" + dirList[i]);
                        }
                    }
                    for (int j = 0; j < fileList.Count(); j++)
                    {
                        if (!string.IsNullOrEmpty(fileList[j]))
                        {
                            if (System.IO.File.Exists(installPath + @"\" + fileList[j]))
                            {
                                try
                                {
                                    System.IO.File.Delete(installPath + @"\" + fileList[j]);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                // Closed whether or not the user agreed to delete.
                key.Close();
            }
        }
        /// <summary>
        /// Deletes dir depth first: its files one by one, its subfolders by recursion, then dir
        /// itself. Every step swallows its errors, so a file that cannot be deleted stays, along
        /// with the folders above it, and the caller is not told.
        /// </summary>
        protected void DeleteFolder(string dir)
        {
            if (Directory.Exists(dir)) //如果存在这个文件夹删除之 
            {
                foreach (string d in Directory.GetFileSystemEntries(dir))
                {
                    // Entries that are not files are treated as folders and handled by the
                    // recursive call.
                    if (File.Exists(d))
                    {
                        //直接删除其中的文件  
                        try
                        {
                            File.Delete(d);
                        }
                        catch
                        {
                            //任何的错误都跳过                            
                        }
                    }
                    else
                        DeleteFolder(d);
                    //递归删除子文件夹 
                }
                try
                {
                    // The recursive delete also removes anything the loop left behind; if it
                    // fails, the folder stays on disk.
                    Directory.Delete(dir, true);
                }
                catch
                {
                }
                //删除已空文件夹             
            }
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
    #endregion
}
