/*
 * Wraps MessageBox with fixed Japanese texts under one title, with one public method for each
 * situation. Error and warning methods show an OK box with the matching icon and return nothing.
 * Confirm methods show Yes/No with a question icon and return a bool. The fixed texts are what the
 * editor tests match to tell one prompt from another.
 */
using System.Windows.Forms;

namespace KantanEcomapCore
{
    /// <summary>
    /// メッセージ表示
    /// </summary>
    internal static class Msgs
    {
        /// <summary>
        /// タイトル
        /// </summary>
        private const string Title = "かんたんエコマップ";

        /// <summary>
        /// エラー表示
        /// </summary>
        private static void ShowError(string msg)
        {
            MessageBox.Show(msg, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 警告表示
        /// </summary>
        private static void ShowWarn(string msg)
        {
            MessageBox.Show(msg, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 確認表示
        /// </summary>
        /// <returns>「はい」が押されたか</returns>
        private static bool ShowConfirm(string msg)
        {
            // Every result other than Yes gives false, so callers treat anything but Yes as a
            // refusal.
            return MessageBox.Show(msg, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// システムエラー
        /// </summary>
        public static void ShowErrorSystem()
        {
            ShowError("システムエラーが発生しました。");
        }

        /// <summary>
        /// 有効化の確認エラー
        /// </summary>
        public static void ShowErrorCheckActivation()
        {
            // This only shows the error box and returns. The message says the program will exit,
            // but the exit is not done here.
            ShowError("ライセンスの認証を確認できませんでした。終了します。");
        }

        /// <summary>
        /// 新規作成の確認（未編集）
        /// </summary>
        public static bool ShowConfirmDiscard()
        {
            return ShowConfirm("現在のエコマップを閉じて、新規作成しますか？");
        }

        /// <summary>
        /// 新規作成の確認（未保存の編集あり）
        /// </summary>
        public static bool ShowConfirmDiscard2()
        {
            // This text contains 保存されていません, the phrase EditorTests looks for to tell it apart from
            // the prompt for an unedited map.
            return ShowConfirm("編集内容が保存されていません。編集内容を破棄して、新規作成しますか？");
        }

        /// <summary>
        /// 終了の確認（未保存の編集あり）
        /// </summary>
        public static bool ShowConfirmDiscardExit()
        {
            // The wording differs from ShowConfirmExit only by the unsaved-edits sentence. The
            // tests check for 終了しますか in both prompts.
            return ShowConfirm("編集内容が保存されていません。編集内容を破棄して、終了しますか？");
        }

        /// <summary>
        /// 終了の確認
        /// </summary>
        public static bool ShowConfirmExit()
        {
            // The tests compare the shown text with exactly 終了しますか？, so any change to this string
            // must also be made there.
            return ShowConfirm("終了しますか？");
        }

        /// <summary>
        /// キャンバス縮小の確認
        /// </summary>
        public static bool ShowConfirmCanvasResize()
        {
            // This only asks the question. Deleting the objects that fall outside the canvas is
            // left to the caller.
            return ShowConfirm("キャンバスを小さくすると、キャンバスの外に出るオブジェクトは削除されます。よろしいですか？");
        }

        /// <summary>
        /// ファイルを開くエラー
        /// </summary>
        public static void ShowErrorOpen()
        {
            ShowError("ファイルを開けませんでした。");
        }

        /// <summary>
        /// ファイル保存エラー
        /// </summary>
        public static void ShowErrorSave()
        {
            ShowError("ファイルの保存に失敗しました。");
        }

        /// <summary>
        /// 画像保存エラー
        /// </summary>
        public static void ShowErrorImgSave()
        {
            ShowError("画像ファイルの保存に失敗しました。");
        }

        /// <summary>
        /// 印刷エラー
        /// </summary>
        public static void ShowErrorPrint()
        {
            ShowError("印刷に失敗しました。");
        }

        /// <summary>
        /// 印刷中のエラー
        /// </summary>
        public static void ShowErrorPrint2()
        {
            // This text is kept separate from ShowErrorPrint so a failure during printing reads
            // differently from one before it starts.
            ShowError("印刷中にエラーが発生しました。");
        }

        /// <summary>
        /// 画像保存時にキャンバスが空
        /// </summary>
        public static void ShowWarnImgEmpty()
        {
            // The empty-canvas cases use the warning icon, while real failures use the error icon.
            ShowWarn("キャンバスに何もないため、画像を保存できません。");
        }

        /// <summary>
        /// 印刷時にキャンバスが空
        /// </summary>
        public static void ShowWarnPrintEmpty()
        {
            ShowWarn("キャンバスに何もないため、印刷できません。");
        }

        /// <summary>
        /// コピー時にキャンバスが空
        /// </summary>
        public static void ShowWarnCopyEmpty()
        {
            ShowWarn("キャンバスに何もないため、コピーできません。");
        }
    }
}
