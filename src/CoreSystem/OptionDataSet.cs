/*
 * Root option record that groups system-wide values with the default, ADV, battle and dungeon
 * option subsets, all serialized together as one data contract. The constructor creates each
 * subset, and each subset's constructor applies its own defaults. The two helpers turn
 * currentUserNo and currentUserPage into save numbers.
 */
using UnityEngine;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace CoreSystem {
    [DataContract]
    public class OptionDataSet {
	    [DataMember] public bool		fullScreen;		    // フルスクリーン
	    [DataMember] public int			currentUserNo;	    // 最新使用しているユーザー(対象番号)
	    [DataMember] public string      currentUserName;    // おまけ
	    [DataMember] public int         newUserNo;          // 出現用フラグ
	    [DataMember] public int			currentUserPage;    // 現在のユーザーページ
		[DataMember] public int			debugLevel;  	    // デバッグレベル
		[DataMember] public string      systemInfo;  		// システム情報
		[DataMember] public string      systemInfo2;  		// システム情報2
	    [DataMember] public DefaultDataSet   defaultOption;  	// システム基本オプション
	    [DataMember] public AdvOptionDataSet    advOption;  		// ADV用オプション
	    [DataMember] public BattleOptionDataSet battleOption; 	// バトル用オプション
        [DataMember] public DungeonOptionDataSet dungeonOption; // ダンジョン用オプション
        [DataMember] public string			gameSeriale;  		// ゲームシリアル
		[DataMember] public string			eqCode;  			// ゲームEQシリアル
		[DataMember] public string	        productName;    	// プロダクト名

        public OptionDataSet() {
            fullScreen      = false;
            currentUserNo   = 1;
            currentUserName = string.Empty;
            newUserNo       = -1;
            currentUserPage = 0;
            debugLevel      = 0;
            systemInfo      = string.Empty;
            systemInfo2     = string.Empty;
            defaultOption   = new DefaultDataSet();
            advOption       = new AdvOptionDataSet();
            battleOption    = new BattleOptionDataSet();
            dungeonOption   = new DungeonOptionDataSet();
        }

        // 対象ユーザーのセーブ先
        public int GetSaveTarget(int n) {
            // Wraps the one-based user number into 1..n. For example, currentUserNo 12 with n 10
            // gives 11 % 10 + 1 = 2. A user number of 0 or less gives 0. n is the modulus, so it
            // must be nonzero.
            if (currentUserNo > 0) return (currentUserNo - 1) % n + 1;
            return 0;
        }

        // ページを含めたセーブ番号
        public int GetSaveNumber(int n) {
            // Ten numbers per page: page 2, n 3 gives 23. Zero or negative n is returned
            // unchanged.
            if (n > 0) return currentUserPage * 10 + n;
            return n;
        }

        // シリアル設定
        public void SetSeriale(string s, string n) {
            gameSeriale = s;
            eqCode      = n;
        }

        public object OnTestOutPut() {
            return this;
        }
    }
}
