/*
 * Runs the editor window. A canvas sits beside three palettes (icons, text, lines) stacked as an
 * accordion, and toolbar buttons create, save, open, export, print, copy and configure the map. On
 * Shown the form resets its data, checks activation and closes if that fails, can start an info
 * download that a timer polls, and then loads a startup file or XML string if one was given.
 * Palette and canvas events are forwarded to the canvas, and what they do depends on canvas.Mode;
 * keyboard shortcuts go through the same mode checks. Several members share state: _saveFileName
 * drives the title and the default names in the dialogs, _printSetting is saved and loaded with
 * the map, and _abort lets FormClosing skip its confirmation prompts.
 */
using KantanEcomapCore.Base;
using KantanEcomapCore.Config;
using KantanEcomapCore.Objects;
using KantanEcomapCore.Properties;
using KantanEcomapCore.Save;
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace KantanEcomapCore
{
	/// <summary>
	/// メイン画面
	/// </summary>
	internal partial class MainForm : Form
	{
		/// <summary>キャンバスの初期サイズ</summary>
		CanvasSize _defaultCanvasSize;

		/// <summary>読み込むファイルパス</summary>
		string _startupSavePath;

		/// <summary>読み込むXML</summary>
		string _startupSaveXml;

		/// <summary>有効化されていない場合</summary>
		public EventHandler NotActivation;

		/// <summary>有効化に失敗した</summary>
		bool _abort = false;

		/// <summary>印刷設定</summary>
		PrintSetting _printSetting;

		/// <summary>アップデートチェックするか</summary>
		bool _updateCheck;

		/// <summary>アイコンパレットのドラッグ対象</summary>
		IconObject _iconPaletteDragIcon;

		/// <summary>キャンバスのドラッグ開始位置</summary>
		Point _canvasDragStart;

		/// <summary>保存ファイルパス</summary>
		string _saveFileName;



		#region 厳密には出さない

		/// <summary>スプラッシュを表示する</summary>
		bool _showSplash = true;
		/// <summary>更新確認する</summary>
		bool _checkUpdate = true;
		/// <summary>アコーディオンの開いているか</summary>
		bool[] _openFlag = new bool[] { true, false, false };

		#endregion

		#region コントロール配置関連定数

		/// <summary>閉じたパネルの高さ</summary>
		private const int _pnlCloseHeight = 48;
		/// <summary>パネルの上部スペース</summary>
		private const int _pnlTopMargin = 8;
		/// <summary>パネルの下部スペース</summary>
		private const int _pnlBottomMargin = 15;
		/// <summary>パネルのマージン</summary>
		private const int _pnlMargin = 6;

		#endregion

		#region プロパティ

		/// <summary>新規ボタン有無</summary>
		public bool EnableNew { get => btnNew.Visible; set => btnNew.Visible = value; }

		/// <summary>保存ボタン有無</summary>
		public bool EnableSave { get => btnSave.Visible; set => btnSave.Visible = value; }

		/// <summary>画像保存ボタン有無</summary>
		public bool EnableImageSave { get => btnImageSave.Visible; set => btnImageSave.Visible = value; }

		/// <summary>開くボタン有無</summary>
		public bool EnableOpen { get => btnOpen.Visible; set => btnOpen.Visible = value; }

		/// <summary>印刷ボタン有無</summary>
		public bool EnablePrint { get => btnPrint.Visible; set => btnPrint.Visible = value; }

		/// <summary>クリップボードボタン有無</summary>
		public bool EnableClipboard { get => btnClipboard.Visible; set => btnClipboard.Visible = value; }

		/// <summary>設定ボタン有無</summary>
		public bool EnableSetting { get => btnSetting.Visible; set => btnSetting.Visible = value; }

		/// <summary>スプラッシュを表示する</summary>
		public bool ShowSplash { get => _showSplash; set => _showSplash = value; }

		/// <summary>更新確認する</summary>
		public bool CheckUpdate { get => _checkUpdate; set => _checkUpdate = value; }

		/// <summary>キャンバスの初期サイズ</summary>
		public CanvasSize DefaultCanvasSize { get => _defaultCanvasSize; set => _defaultCanvasSize = value; }

		/// <summary>読み込むファイルパス</summary>
		public string StartupSavePath { get => _startupSavePath; set => _startupSavePath = value; }

		/// <summary>読み込むXML</summary>
		public string StartupSaveXml { get => _startupSaveXml; set => _startupSaveXml = value; }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// エディタ
		/// </summary>
		public MainForm()
		{
			// Must run first, because every later line uses dialogs and palettes that are created
			// here.
			InitializeComponent();

			//ダイアログ設定

			saveFileDialog.Filter = "エコマップファイル(*.eco)|*.eco";
			saveFileDialog.Title = "保存先のファイルを選択してください";

			// Each filter entry is a description|pattern pair. The image format is later chosen
			// from the extension the user types, not from the selected filter index.
			saveImgDialog.Filter = "JPEGファイル(*.jpg;*.jpeg)|*.jpg;*.jpeg|PNGファイル(*.png)|*.png|BMPファイル(*.bmp)|*.bmp";
			saveImgDialog.Title = "保存先のファイルを選択してください";

			// Both patterns lead to the same OpenFile call, so a .gen file goes through
			// SaveManager.Load exactly like an .eco file.
			openFileDialog.Filter = "エコマップファイル(*.eco)|*.eco|ジェノグラムファイル(*.gen)|*.gen";
			openFileDialog.Title = "開くファイルを選択してください";

			//アイコンパレットを構築
			iconPalette.AddIcons(SysConfig.IconSettings);

			//設定値
			_updateCheck = SysConfig.UpdateCheck;

			//アコーディオンを更新
			InitAccordion();
		}

		#endregion

		#region 画面構築

		/// <summary>
		/// タイトルバー文字列更新
		/// </summary>
		private void SetTitle()
		{
			// Only the file name is shown, without its folder; for example "folder\map.eco" gives
			// "かんたんエコマップ - map.eco".
			Text = "かんたんエコマップ - " + System.IO.Path.GetFileName(_saveFileName);
		}


		/// <summary>
		/// データ初期化
		/// </summary>
		private void Init()
		{
			//エディタ状態
			_saveFileName = "新規エコマップ.eco";
			// The title is refreshed immediately so it shows the default name while the canvas is
			// reset.
			SetTitle();

			//キャンバス設定
			var canvasSize = _defaultCanvasSize == CanvasSize.Big ? SysConst.CanvasBigSize :
				_defaultCanvasSize == CanvasSize.Middle ? SysConst.CanvasMiddleSize : SysConst.CanvasSmallSize;
			// The canvas is emptied and then sized from DefaultCanvasSize: Big and Middle map to
			// their constants, and any other value falls back to the small size.
			canvas.Clear();
			canvas.ResizeCanvas(canvasSize);

			//印刷設定
			_printSetting = new PrintSetting();
		}

		#endregion

		#region システムイベント

		/// <summary>
		/// 画面表示後
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			//初期化
			Init();

			//スプラッシュ表示
			if (_showSplash) SplashScreen.ShowSplash();

			//有効化確認
			bool activation = false;
			// Any exception from the activation check counts as failure. _abort is set before
			// Close so that FormClosing skips its exit prompts.
			try
			{
				activation = ActivationHelper.CheckActivation();
			}
			catch (Exception ex)
			{
				Logger.Write(Logger.Lv.Error, "システムエラーが発生しました。 " + ex.Message);
				Msgs.ShowErrorCheckActivation();
				_abort = true;
				// Close is called from inside Shown, and the return stops the update check and the
				// startup file load from running.
				Close();
				return;
			}
			// NotActivation lets a subscriber (for example, a serial entry screen) run
			// synchronously before the check is repeated. With no subscriber the check still runs
			// a second time.
			if (!activation)
			{
				//すぐにシリアル入力画面を出す

				try
				{
					NotActivation?.Invoke(this, EventArgs.Empty);
					activation = ActivationHelper.CheckActivation();
				}
				catch (Exception ex)
				{
					Logger.Write(Logger.Lv.Error, "システムエラーが発生しました。 " + ex.Message);
					Msgs.ShowErrorCheckActivation();
					_abort = true;
					Close();
					return;
				}
			}
			// A second negative result closes the form without showing any message.
			if (!activation)
			{
				_abort = true;
				Close();
				return;
			}

			//インフォメーション取得
			if (_checkUpdate && SysConfig.UpdateCheck)
			{
				// Both the CheckUpdate property and the stored config must allow the update check.
				// The timer then polls InfoForm.IsLoad every 500 ms.
				InfoForm.LoadInfo();
				_timer.Start();
			}

			//ファイル指定がある場合は開く。
			if (!string.IsNullOrEmpty(_startupSavePath) || !string.IsNullOrEmpty(_startupSaveXml))
			{
				// If both a startup path and startup XML are given, the path wins. A load failure
				// is logged and reported, and the form stays open.
				try
				{
					if (!string.IsNullOrEmpty(_startupSavePath)) OpenFile(_startupSavePath);
					else OpenFileXml(_startupSaveXml);
				}
				catch (Exception ex)
				{
					Logger.Write(Logger.Lv.Error, "ファイルを開けませんでした。 " + ex.Message);
					Msgs.ShowErrorOpen();
				}
			}
		}


		/// <summary>
		/// インフォメーションチェック
		/// </summary>
		private void _timer_Tick(object sender, EventArgs e)
		{
			//取得できたか確認
			if (!InfoForm.IsLoad) return;
			// The timer is stopped as soon as the info is loaded, so the check result or popup is
			// handled at most once.
			_timer.Stop();

			//失敗
			if (InfoForm.ActivationFail)
			{
				// A failure reported by the info load closes the editor just like a failed startup
				// activation.
				Msgs.ShowErrorCheckActivation();
				_abort = true;
				Close();
				return;
			}

			//Htmlがある以外はスルー
			if (string.IsNullOrEmpty(InfoForm.Html)) return;

			//ポップアップ
			InfoForm frm = new InfoForm();
			// Centres the popup on this form; for example, Top 100, Height 740 and a popup height
			// of 300 give 100 + 370 - 150 = 320.
			frm.Top = Top + Height / 2 - frm.Height / 2;
			frm.Left = Left + Width / 2 - frm.Width / 2;
			frm.Show();
		}

		#endregion

		#region パレットイベント

		/// <summary>
		/// アイコンパレット - ドラッグ開始
		/// </summary>
		private void iconPalette_IconMouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button starts a drag from the palette.
			if (e.Button != MouseButtons.Left) return;

			// The icon is kept in a field because the drag-end callback receives no icon;
			// iconPalette_IconDragEnd reads it when the drop happens.
			_iconPaletteDragIcon = sender as IconObject;
			// DragImg shows the icon image during the drag and calls iconPalette_IconDragEnd when
			// the drag ends.
			DragImg.DragStart(_iconPaletteDragIcon.Img, e.Location, iconPalette_IconDragEnd);
		}

		/// <summary>
		/// アイコンパレット - ドラッグ終了
		/// </summary>
		private void iconPalette_IconDragEnd(object sender, EventArgs e)
		{
			//キャンバス
			if (!canvas.AddIconObject(_iconPaletteDragIcon, canvas.PointToClient(Cursor.Position)))
				SystemSounds.Beep.Play();

			// The field is cleared after every drop, whether or not the canvas accepted the icon.
			_iconPaletteDragIcon = null;
		}


		/// <summary>
		/// テキストパレット - 作成クリック
		/// </summary>
		private void textPalette_MakeClick(object sender, EventArgs e)
		{
			// A false result from the canvas (text not added) is signalled only with a beep.
			if (!canvas.AddTextObject(textPalette.ObjectText, textPalette.FontSize, textPalette.VerticalWriting))
				SystemSounds.Beep.Play();
		}


		/// <summary>
		/// ライン線パレット - 作成クリック
		/// </summary>
		private void linePalette_MakeClick(object sender, EventArgs e)
		{
			// The same make button toggles modes: pressing it again while a line is being drawn
			// cancels that line.
			if (canvas.Mode == CanvasMode.Line)
			{
				//キャンセル
				canvas.CancelDrawLine();
				statusLabel.Text = "";
			}
			else
			{
				//線描画
				if (linePalette.LineMode == LineMode.Free)
				{
					// Each line kind uses its own ChangeDrawLineMode overload. Only relation lines
					// also pass an arrow setting.
					canvas.ChangeDrawLineMode(linePalette.LineFreeType, linePalette.LineWidth, linePalette.LineType);
					statusLabel.Text = "自由線モード：キャンバスをクリックして外周を指定してください。ダブルクリックで確定します。";
				}
				else if (linePalette.LineMode == LineMode.Frame)
				{
					canvas.ChangeDrawLineMode(linePalette.LineFrameType, linePalette.LineWidth, linePalette.LineType);
					statusLabel.Text = "枠線モード：キャンバスを2点クリックして対角線を指定してください。";
				}
				else if (linePalette.LineMode == LineMode.Relation)
				{
					canvas.ChangeDrawLineMode(linePalette.LineRelationType, linePalette.LineArrow, linePalette.LineWidth, linePalette.LineType);
					statusLabel.Text = "関係線モード：キャンバスを2点クリックして始点と終点を指定してください。アンカー付近をクリックすると接続します。";
				}
			}
			
			// The palette is synced with the resulting canvas mode. If LineMode matches none of
			// the three kinds, the mode is left unchanged and the palette simply reflects it.
			linePalette.ChangeMode(canvas.Mode == CanvasMode.Line);
		}

		#endregion

		#region キャンバスイベント

		/// <summary>
		/// オブジェクトドラッグ開始
		/// </summary>
		private void canvas_ObjectDragStart(object sender, MouseEventArgs e)
		{
			// Only a left-button drag can move objects or drop them into the trash.
			if (e.Button != MouseButtons.Left) return;

			//ドラッグ開始位置記憶
			_canvasDragStart = canvas.PointToClient(Cursor.Position);

			// The start point is stored in canvas client coordinates, so MoveSelectObject can
			// compare it with the drop point in the same coordinate space.
			DragImg.DragStart(canvas.GetDragImg(), e.Location, canvas_ObjectDragEnd);
		}

		/// <summary>
		/// オブジェクトドラッグ終了
		/// </summary>
		private void canvas_ObjectDragEnd(object sender, EventArgs e)
		{
			//ゴミ箱エリアか
			if (trashBox.Bounds.Contains(trashBox.Parent.PointToClient(Cursor.Position)))
			{
				// trashBox.Bounds is in its parent's coordinates, so the cursor is converted to
				// that parent's client space before the test. A drop on the trash removes the
				// selection instead of moving it.
				if (!canvas.RemoveSelectObject()) SystemSounds.Beep.Play();
				return;
			}

			//オブジェクトを移動
			if (!canvas.MoveSelectObject(_canvasDragStart, canvas.PointToClient(Cursor.Position))) 
				SystemSounds.Beep.Play();
		}

		/// <summary>
		/// キャンバスクリック
		/// </summary>
		private void canvas_MouseClick(object sender, MouseEventArgs e)
		{
			// AddLinePoint can finish a line by itself (frame and relation lines need two points),
			// which returns the canvas to Normal. The mode is therefore checked again after the
			// call so the palette and status text can be reset.
			if (e.Button == MouseButtons.Left)
			{
				if (canvas.Mode == CanvasMode.Line)
				{
					if (!canvas.AddLinePoint(e.Location)) SystemSounds.Beep.Play();
					if (canvas.Mode == CanvasMode.Normal)
					{
						linePalette.ChangeMode(false);
						statusLabel.Text = "";
					}
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				// In line mode a right click removes the last placed point.
				if (canvas.Mode == CanvasMode.Line)
				{
					canvas.UndoLinePoint();
				}
			}
		}

		/// <summary>
		/// キャンバスダブルクリック
		/// </summary>
		private void canvas_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (canvas.Mode == CanvasMode.Line)
				{
					// A double click finishes a free line; a false result beeps and leaves line
					// mode active.
					if (!canvas.EndLinePoint()) 
						SystemSounds.Beep.Play();
					else
					{
						linePalette.ChangeMode(false);
						statusLabel.Text = "";
					}
				}
			}
		}

		#endregion

		#region アクセラレータ

		/// <summary>
		/// 共通キーダウン
		/// </summary>
		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			// The form sees these keys before the focused control, because KeyPreview is set. Each
			// key is routed by canvas mode and modifiers: for example, Ctrl+Z removes the last
			// point in line mode but undoes an edit in Normal mode. Shift combinations match no
			// branch.
			if (canvas.Mode == CanvasMode.Normal && !e.Control && !e.Shift && e.KeyCode == Keys.Delete)
			{
				if (!canvas.RemoveSelectObject()) SystemSounds.Beep.Play();
			}
			else if (canvas.Mode == CanvasMode.Normal && !e.Control && !e.Shift && e.KeyCode == Keys.Escape)
			{
				canvas.UnselectAllObject();
			}
			else if (canvas.Mode == CanvasMode.Line && !e.Control && !e.Shift && e.KeyCode == Keys.Escape)
			{
				canvas.CancelDrawLine();
				linePalette.ChangeMode(false);
				statusLabel.Text = "";
			}
			else if (canvas.Mode == CanvasMode.Handle && !e.Control && !e.Shift && e.KeyCode == Keys.Escape)
			{
				canvas.CancelHandle();
			}
			else if (canvas.Mode == CanvasMode.Line && e.Control && !e.Shift && e.KeyCode == Keys.Z)
			{
				canvas.UndoLinePoint();
			}
			else if (canvas.Mode == CanvasMode.Normal && e.Control && !e.Shift && e.KeyCode == Keys.Z)
			{
				if (!canvas.Undo()) SystemSounds.Beep.Play();
			}
			else if (canvas.Mode == CanvasMode.Normal && e.Control && !e.Shift && e.KeyCode == Keys.Y)
			{
				if (!canvas.Redo()) SystemSounds.Beep.Play();
			}
		}

		#endregion

		#region ボタンイベント

		/// <summary>
		/// 新規クリック
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			//編集状態確認
			if (canvas.EditStatus)
			{
				// The prompt shown depends on whether there are unsaved edits. Declining either
				// prompt keeps the current map, and accepting resets through Init.
				if (!Msgs.ShowConfirmDiscard2()) return;
			}
			else
			{
				if (!Msgs.ShowConfirmDiscard()) return;
			}

			Init();
		}


		/// <summary>
		/// 保存クリック
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			// Saving always shows the dialog, pre-filled with the current name without its
			// extension. There is no silent overwrite path.
			try
			{
				//保存選択ダイアログ
				saveFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(_saveFileName);
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					_saveFileName = saveFileDialog.FileName;
					SetTitle();
					SaveFile(_saveFileName);
					// The edit flag is cleared only after SaveFile returns. If it throws, the name
					// and title have already changed but the map stays marked as edited.
					canvas.EditStatus = false;
				}
			}
			catch (Exception ex)
			{
				Logger.Write(Logger.Lv.Error, "ファイルの保存に失敗しました。 " + ex.Message);
				Msgs.ShowErrorSave();
			}
		}

		/// <summary>
		/// ファイル保存
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		public void SaveFile(string fileName)
		{
			// The print setting is saved together with the canvas data, which is why OpenFile and
			// OpenFileXml restore _printSetting from SaveManager.
			SaveManager.Save(fileName, canvas.GetSaveData(), _printSetting);
		}

		/// <summary>
		/// XML取得
		/// </summary>
		/// <returns>Xml文字列</returns>
		public string GetSaveXml()
		{
			// Produces the same content as SaveFile but as a string, which matches what
			// StartupSaveXml and OpenFileXml accept.
			return SaveManager.GetSave(canvas.GetSaveData(), _printSetting);
		}

		/// <summary>
		/// 画像保存クリック
		/// </summary>
		private void btnImageSave_Click(object sender, EventArgs e)
		{
			// Declared outside the try block so the finally block can dispose it on every exit
			// path.
			Bitmap img = null;
			try
			{
				//画像取得
				img = canvas.GetImg();
				// AddMargin takes the bitmap by ref, so img may refer to a new bitmap afterwards;
				// the null check only guards an empty canvas.
				if (img != null) ImgHelper.AddMargin(ref img);

				if (img == null) //画像なし
				{
					Msgs.ShowWarnImgEmpty();
					return;
				}

				//保存選択ダイアログ
				saveImgDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(_saveFileName);
				if (saveImgDialog.ShowDialog() == DialogResult.OK)
				{
					//保存(拡張子で判別)
					var fileName = saveImgDialog.FileName;
					// The extension is compared in lower case. Anything other than .bmp or .png
					// is saved as JPEG.
					var ext = System.IO.Path.GetExtension(fileName).ToLower();
					var type = ImgType.JPEG;
					// For example, "map.PNG" becomes ".png" and is saved as PNG, while "map.gif"
					// falls through to JPEG.
					if (ext == ".bmp") type = ImgType.BMP;
					else if (ext == ".png") type = ImgType.PNG;

					ImgHelper.SaveImg(img, fileName, type);
				}
			}
			catch (Exception ex)
			{
				Logger.Write(Logger.Lv.Error, "画像ファイルの保存に失敗しました。 " + ex.Message);
				Msgs.ShowErrorImgSave();
			}
			finally
			{
				//イメージ廃棄
				img?.Dispose();
			}
		}


		/// <summary>
		/// 画像保存
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <param name="type">画像形式</param>
		/// <returns>保存成功か</returns>
		public bool SaveImage(string fileName, ImgType type)
		{
			//画像取得
			Bitmap img = canvas.GetImg();
			// An empty canvas returns false instead of throwing, so callers must check the result.
			if (img == null) return false;
			ImgHelper.AddMargin(ref img);

			//保存
			ImgHelper.SaveImg(img, fileName, type);

			//破棄
			ImgHelper.RunDispose(img, null);

			return true;
		}

		/// <summary>
		/// 画像データ取得
		/// </summary>
		/// <returns>画像データ</returns>
		public Bitmap GetImage()
		{
			//画像取得
			Bitmap img = canvas.GetImg();
			if (img != null) ImgHelper.AddMargin(ref img);
			// Returns null when the canvas has nothing to export; otherwise the caller owns the
			// returned bitmap.
			return img;
		}

		/// <summary>
		/// 開くクリック
		/// </summary>
		private void btnOpen_Click(object sender, EventArgs e)
		{
			try
			{
				//開くファイル選択ダイアログ
				openFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(_saveFileName);
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					OpenFile(openFileDialog.FileName);
				}
			}
			catch (Exception ex)
			{
				Logger.Write(Logger.Lv.Error, "ファイルを開けませんでした。 " + ex.Message);
				Msgs.ShowErrorOpen();
			}
		}

		/// <summary>
		/// ファイルを開く
		/// </summary>
		/// <param name="path">開くファイルのファイルパス</param>
		private void OpenFile(string path)
		{
			// The name and title are set before loading. If Load throws, they keep the new path
			// even though the canvas was not reloaded.
			_saveFileName = path;
			SetTitle();

			//開く
			SaveManager.Load(_saveFileName);

			//キャンバス構築
			canvas.ResizeCanvas(SaveManager.SaveData.CanvasSize);

			//データ読み込み
			canvas.LoadSave(SaveManager.SaveData);

			//印刷設定
			_printSetting = SaveManager.PrintSetting;
		}

		/// <summary>
		/// ファイルを開く
		/// </summary>
		/// <param name="xml">開くファイルの文字列</param>
		private void OpenFileXml(string xml)
		{
			// XML has no file path, so the default name is used, and the next save dialog proposes
			// it.
			_saveFileName = "新規エコマップ.eco";
			SetTitle();

			//開く
			SaveManager.LoadXml(xml);

			//キャンバス構築
			canvas.ResizeCanvas(SaveManager.SaveData.CanvasSize);

			//データ読み込み
			canvas.LoadSave(SaveManager.SaveData);

			//印刷設定
			_printSetting = SaveManager.PrintSetting;
		}

		/// <summary>
		/// 印刷クリック
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			try
			{
				//画像取得
				Bitmap img = canvas.GetImg();
				// The empty check comes before AddMargin, so a margin is only added to a real
				// image.
				if (img == null) //画像なし
				{
					Msgs.ShowWarnPrintEmpty();
					return;
				}
				ImgHelper.AddMargin(ref img);

				//印刷設定確認
				PrintPreviewFrom frm = new PrintPreviewFrom();
				frm.SetData(_saveFileName, img, _printSetting);
				frm.ShowDialog();
				// The print setting is part of the saved data, so accepting new settings marks the
				// map as edited.
				if (frm.IsPrintSettingOK)
				{
					_printSetting = frm.PrintSetting;
					canvas.EditStatus = true;
				}
				frm.Dispose();

				//イメージ廃棄
				img.Dispose();
			}
			catch (Exception ex)
			{
				Logger.Write(Logger.Lv.Error, "印刷に失敗しました。 " + ex.Message);
				Msgs.ShowErrorPrint();
			}
		}

		/// <summary>
		/// コピークリック
		/// </summary>
		private void btnClipboard_Click(object sender, EventArgs e)
		{
			//画像取得
			Bitmap img = canvas.GetImg();

			// Unlike image save and print, the copied image gets no margin added.
			if (img == null) //画像なし
			{
				Msgs.ShowWarnCopyEmpty();
				return;
			}

			if (img != null)
			{
				//クリップボードに設定
				Clipboard.SetImage(img);
			}
		}

		/// <summary>
		/// 設定クリック
		/// </summary>
		private void btnSetting_Click(object sender, EventArgs e)
		{
			// The using block disposes the settings form after it is read.
			using (SettingForm frm = new SettingForm())
			{
				//表示設定
				frm.SetSetting(canvas.CanvasSize, _printSetting, _updateCheck);

				//モーダル
				frm.ShowDialog();

				if (frm.IsOK)
				{
					_printSetting = frm.PrintSetting;

					// Any line being drawn is cancelled before the resize, and the palette and
					// status text return to normal. The map is marked as edited even if nothing
					// changed. The update-check choice is also written to the global config.
					canvas.CancelDrawLine();
					linePalette.ChangeMode(false);
					statusLabel.Text = "";
					canvas.ResizeCanvas(frm.CanvasSize);
					_updateCheck = frm.UpdateCheck;

					canvas.EditStatus = true;

					SysConfig.UpdateCheck = _updateCheck;
					SysConfig.SaveConfig();
				}
			}
		}

		#endregion

		#region その他イベント

		/// <summary>
		/// FormClose
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			//起動に失敗
			if (_abort) return;

			//編集中なら確認ダイアlグを出す
			if (btnSave.Visible && canvas.EditStatus)
			{
				// The unsaved-changes prompt is only shown when saving is enabled through
				// EnableSave; otherwise the plain exit confirmation is used.
				e.Cancel = !Msgs.ShowConfirmDiscardExit();
				return;
			}

			//終了確認
			e.Cancel = !Msgs.ShowConfirmExit();
		}

		/// <summary>
		/// スプラッシュ画面表示
		/// </summary>
		private void picLogo_Click(object sender, EventArgs e)
		{
			// Clicking the logo shows the splash again, independent of the ShowSplash flag used at
			// startup.
			SplashScreen.ShowSplash2();
		}

		#endregion

		#region アコーディオン

		/// <summary>
		/// アコーディオン初期化
		/// </summary>
		private void InitAccordion()
		{
			// These arrays line up with _openFlag by index: 0 is icons, 1 is text and 2 is lines.
			var pnlBase = new BorderPanel[] { pnlIconBase, pnlTextBase, pnlLineBase };
			Control[] pnl = new Control[] { iconPalette, textPalette, linePalette };
			PictureBox[] pic = new PictureBox[] { picIconOpen, picTextOpen, picLineOpen };

			//開いているやつのY位置確認
			int top = _pnlTopMargin;
			// The open panel gets the form height left after the margins and the closed heights.
			// For example, a height of 740 gives 740 - 8 - 3 * 48 - 2 * 6 - 15 = 561.
			int openHeight = Height - _pnlTopMargin - _pnlCloseHeight * _openFlag.Length - _pnlMargin * (_openFlag.Length - 1) - _pnlBottomMargin;

			//情報更新
			bool isOpen = false;
			for (int i = 0; i < _openFlag.Length; i++)
			{
				pnl[i].Visible = _openFlag[i];

				pic[i].Image = _openFlag[i] ? Resources.pallet_close : Resources.pallet_open;
				pnlBase[i].Top = top;
				pnlBase[i].Height = _openFlag[i] ? openHeight : _pnlCloseHeight;
				// Panels are stacked downward, each starting 6 pixels below the previous one.
				top += _pnlMargin + pnlBase[i].Height;

				//アンカー
				if (_openFlag[i])
				{
					// The open panel stretches with the form, panels below it stay attached to the
					// bottom and panels above it stay at the top. This keeps the stack intact when
					// the form is resized.
					pnlBase[i].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
				}
				else if (isOpen)
				{
					pnlBase[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				}
				else
				{
					pnlBase[i].Anchor = AnchorStyles.Top | AnchorStyles.Left;
				}

				// This records whether an open panel has already appeared above the next one.
				isOpen |= _openFlag[i];
			}
		}

		/// <summary>
		/// パネルの開閉クリック
		/// </summary>
		private void pnl_Click(object sender, EventArgs e)
		{
			Control[] pnlBase = new Control[] { pnlIconBase, pnlTextBase, pnlLineBase };
			Control[] pbTitleLogo = new Control[] { picIcon, picText, picLine };
			Control[] pbOpenLogo = new Control[] { picIconOpen, picTextOpen, picLineOpen };

			for (int i = 0; i < _openFlag.Length; i++)
			{
				// Clicking the header of the panel that is already open changes nothing. Any other
				// header click opens that panel and closes the rest; for example, clicking picText
				// while icons are open gives {false, true, false}.
				if (_openFlag[i] && (sender == pnlBase[i] || sender == pbTitleLogo[i] || sender == pbOpenLogo[i])) return;

				//開くか
				_openFlag[i] = sender == pnlBase[i] || sender == pbTitleLogo[i] || sender == pbOpenLogo[i];
			}
			
			// The layout is rebuilt from the updated flags.
			InitAccordion();
		}

		#endregion
	}
}
