/*
 * Turns paired command-line options into Launcher settings, creates the registry key and sets the
 * working folder, then runs the editor with RunEcomap. Afterwards it prints a summary of SaveData
 * and ImageData. NotActivate is the handler given to RunEcomap. It takes the licence key from
 * --licence, or from the console if that option was absent, and prints the result of
 * ActivationHelper.CheckLicence.
 */
using System;
using System.IO;
using KantanEcomapCore;
using Microsoft.Win32;

namespace ExampleHost
{
    /// <summary>
    /// KantanEcomapCoreを起動するホストの例
    /// 使い方: ExampleHost.exe [--open 開くファイル] [--save 保存先.eco] [--image 画像保存先] [--licence ライセンスキー]
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Launcher.csで定義されている起動用キー
        /// </summary>
        private const string LauncherKey = "YOUR_LAUNCHER_KEY";

        /// <summary>
        /// インストーラが作成するレジストリキー
        /// </summary>
        private const string RegKey = @"SOFTWARE\SAMPLEWORKS\KantanEcomap";

        /// <summary>
        /// シリアル入力で使うライセンスキー
        /// </summary>
        private static string _licenceKey;

        [STAThread]
        private static void Main(string[] args)
        {
            Launcher launcher = new Launcher();
            launcher.LauncherKey = LauncherKey;
            // Options are read as name/value pairs. A trailing name with no value is dropped by
            // the i + 1 < args.Length test, and an unknown name is skipped together with its
            // value. For example, {"--save", "a.eco", "--open"} sets only SavePath.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                if (args[i] == "--open") launcher.StartupSavePath = Path.GetFullPath(value);
                else if (args[i] == "--save") launcher.SavePath = Path.GetFullPath(value);
                else if (args[i] == "--image")
                {
                    launcher.SaveImagePath = Path.GetFullPath(value);
                    string ext = Path.GetExtension(value).ToLower();
                    // The type follows the extension without regard to case: .jpg or .jpeg gives
                    // JPEG, .bmp gives BMP, and anything else, including no extension, gives PNG.
                    launcher.SaveImageType = ext == ".jpg" || ext == ".jpeg" ? ImgType.JPEG : ext == ".bmp" ? ImgType.BMP : ImgType.PNG;
                }
                else if (args[i] == "--licence") _licenceKey = value;
            }
            // Both flags are set whatever options were given, and the lines after RunEcomap read
            // SaveData and ImageData, allowing for null.
            launcher.SetSaveData = true;
            launcher.SetImageData = true;

            //インストーラと同じく空のレジストリキーを用意する
            Registry.LocalMachine.CreateSubKey(RegKey).Close();

            //config.xmlは作業フォルダから読まれる
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            launcher.RunEcomap(NotActivate);

            string saveData = launcher.SaveData;
            // For an empty string, ReadLine returns null, so only the length 0 is printed after
            // the label.
            Console.WriteLine(saveData == null ? "SaveData: なし" : "SaveData: " + saveData.Length + "文字 " + new StringReader(saveData).ReadLine());
            Console.WriteLine(launcher.ImageData == null ? "ImageData: なし" : "ImageData: " + launcher.ImageData.Width + "x" + launcher.ImageData.Height);
        }

        /// <summary>
        /// 有効化されていない場合のシリアル入力
        /// </summary>
        private static void NotActivate(object sender, EventArgs e)
        {
            string licenceKey = _licenceKey;
            if (licenceKey == null)
            {
                Console.Write("ライセンスキーを入力してください: ");
                licenceKey = Console.ReadLine();
            }
            // A key given as an empty --licence value is not null, so there is no prompt and it
            // ends here. A blank console line also ends here, and so does end of input, where
            // ReadLine returns null.
            if (string.IsNullOrEmpty(licenceKey))
            {
                Console.WriteLine("ライセンスキーが入力されませんでした。");
                return;
            }
            // Any exception from the licence check is caught and printed, so it does not leave the
            // handler.
            try
            {
                Console.WriteLine("ライセンスの確認: " + (ActivationHelper.CheckLicence(licenceKey) ? "有効" : "無効"));
            }
            catch (Exception ex)
            {
                Console.WriteLine("ライセンスの確認に失敗しました: " + ex.Message);
            }
        }
    }
}
