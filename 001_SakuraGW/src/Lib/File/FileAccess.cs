/*
 * Gives line-based access to one file through a BaseAccess accessor chosen by file kind and open
 * mode. A caller sets the name and mode, calls open, then readLine or writeLine, and finally
 * close; exist and dispose work on a path without opening it.
 */
using System;
using System.IO;

namespace Sakura.GW.Lib.File
{
	/// @file	FileAccess.cs
	/// @brief	ファイルアクセスのインターフェース定義
	/// @version 1.0

	public class FileAccess
	{
		public enum MODE
		{
			modeRead,
			modeWrite
		}

		public enum Type
		{
			kindText,
			kindBinary
		}

		/// <summary>
		/// Null until the first open; each open replaces it with a new accessor.
		/// </summary>
		private BaseAccess accessor;	// アクセス管理クラスのインスタンスを保持する参照変数
		private string fileName;		// ファイル名
		private MODE fileMode;			// オープンモード
		private Type fileKind;			// ファイルの形式

		/// コンストラクタ
		public FileAccess()
		{
			accessor = null;
			fileName = "";
			fileMode = MODE.modeRead;
			fileKind = Type.kindText;
		}

		/// コンストラクタ
		public FileAccess(string name)
			: this()
		{
			fileName = name;
		}

		/// コンストラクタ
		public FileAccess(string name, MODE mode)
			: this()
		{
			fileName = name;
			fileMode = mode;
		}

		/// オープン（指定ファイル：ファイルアクセスは読込/テキスト）
		public bool open(string name)
		{
			fileName = name;
			return open();
		}

		/// オープン（指定ファイル/オープンモード：テキスト形式）
		public bool open(string name, MODE mode)
		{
			fileName = name;
			fileMode = mode;

			return open();
		}

		/// オープン（ファイルアクセスクラスで管理するファイル）
		public bool open()
		{
			bool retBool = false;

			// The accessor is rebuilt on every open from the current kind and mode, so a mode
			// change takes effect only at the next open. A file still open here is closed first.
			close();
			accessor = getAccessor();

			if (accessor != null)
			{
				retBool = accessor.open(fileName);
			}

			return retBool;
		}

		/// クローズ
		public bool close()
		{
			// Reports true even when nothing is open; the accessor stays referenced until the next
			// open replaces it.
			if (accessor != null)
			{
				accessor.close();
			}

			return true;
		}

		/// 1行読込
		public string readLine()
		{
			// Returns null when nothing is open or the accessor reports no line, which is how the
			// readers detect the end of the file.
			string retStr = null;

			if ((accessor != null) && (accessor.readLine()))
			{
				retStr = accessor.buffer;
			}

			return retStr;
		}

		/// 1行書込
		public bool writeLine(string line)
		{
			bool retBool = false;

			if (accessor != null)
			{
				// The line is handed over through the accessor's buffer before writeLine is
				// called.
				accessor.buffer = line;

				if (accessor.writeLine())
				{
					retBool = true;
				}
			}

			return retBool;
		}

		/// 実在性チェック
		public static bool exist(string name)
		{
			return System.IO.File.Exists(name);
		}

		/// 廃棄
		public static bool dispose(string name)
		{
			bool retBool = false;

			if (exist(name))
			{
				// Any exception from Delete is caught and reported as false.
				try
				{
					System.IO.File.Delete(name);
					retBool = true;
				}
				catch (Exception)
				{
					// 異常完了
				}
			}

			return retBool;
		}

		/// ドライバの生成
		private BaseAccess getAccessor()
		{
			BaseAccess retBaseAccess = null;

			if (fileKind == Type.kindText)
			{
				switch (fileMode)
				{
					case MODE.modeRead:
						retBaseAccess = new FileReader();
						break;

					case MODE.modeWrite:
						retBaseAccess = new FileWriter();
						break;

					default:
						break;
				}
			}
			else if (fileKind == Type.kindBinary)
			{
				switch (fileMode)
				{
					case MODE.modeRead:
						retBaseAccess = new FileBinaryReader();
						break;

					case MODE.modeWrite:
						retBaseAccess = new FileBinaryWriter();
						break;

					default:
						break;
				}
			}

			return retBaseAccess;
		}
	}
}
