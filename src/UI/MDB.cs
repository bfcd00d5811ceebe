using System;
using System.Collections.Generic;
using System.Reflection;

//	変数、定数を定義するクラス
namespace NetworkDesignAutomation.UI {
	//	クラス定義
	public static class MDB{
		// 管理者のみ表示する debug[true]      一般ユーザは決して使用しない debug[false]
		static public bool DisplayDebug { get; set; } = false;			// [true]開発担当者のみに必要な表示[false]一般ユーザに必要な表示
		public const string _TypeLog = "L";								// for 図番、空白は主記憶でそのまま
		public const string _TypePhy = "P";
		public const string _TypeOutP = "OP";
		public const string _TypeOutL = "OL";

		public static bool testFlag { get; set; } = false;				// DB 操作デバック

		static public int PType {
			get {
				return 3;		// kdKeyPhy3 で描く時は 3  kdKeyLog1, 2で描く時は 1,2
			}
		}

		static public bool DebugFlag{										// debugログをコンソールに吐き出すか
			get{
				#if DEBUG
    			return true;
				#else
				return false;
#endif
			}
		}

		static public string Product{ get=>System.Reflection.Assembly.GetExecutingAssembly()
			.GetCustomAttribute<System.Reflection.AssemblyTitleAttribute>().Title; }



		static public string Version{ get=>System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }




		///// CONST
		// ネットワーク  種別設定	// | 物理|　WEB姿　 |図番|doc表|
		public const string _VISIO = "V";		// | 物理|　ネット | ○ | ○ |
		public const string _EXCEL = "E";		// | 論理| 物理物理|　- | ○ |
		public const string _PPT   = "P";		// | 凡例|L-P(機能)| ○ | ○ |


		// データ用
		public static DBnetData DB = new DBnetData();
		// リモート出力のエンティティ
		public static Dictionary<string, RemoteLogin.DBremote> RDB = new Dictionary<string, RemoteLogin.DBremote>();
	}
}
