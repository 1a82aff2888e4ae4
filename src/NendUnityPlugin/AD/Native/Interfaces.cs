using UnityEngine;
using System.Collections.Generic;
using AOT;
using NendUnityPlugin.Platform;


namespace NendUnityPlugin.AD.Native
{
public enum AdvertisingExplicitly
	{
		/// <summary>
		/// The values are set explicitly, so reordering the members keeps each number.
		/// </summary>
		PR = 0,
		Sponsored = 1,
		AD = 2,
		Promotion = 3
	}
}


namespace NendUnityPlugin.Common
{

/// <summary>
/// This enumeration defines the placement of a View within a larger area.
/// [-] 親Activityから見た自身の配置場所を指定するEnum定義
/// </summary>

public enum Gravity
	{

		/// <summary>
		/// Each value is a separate bit, so combinations do not collide, e.g. TOP | RIGHT = 6.
		/// </summary>
		LEFT = 1,

		TOP = 2,

		RIGHT = 4,

		BOTTOM = 8,

		/// <summary>
		/// Both centre flags can be set together as 16 | 32 = 48.
		/// </summary>
		CENTER_VERTICAL = 16,

		CENTER_HORIZONTAL = 32
	}
}


namespace NendUnityPlugin.Common
{


	/// <summary>
	/// Click event constants received from NendAdInterstitial.
	/// * NendAdInterstitialから受け取るクリックイベントの定数類
	/// </summary>

	public enum NendAdInterstitialClickType
	{
		/// インタースティシャル広告の「ダウンロードアプリ」ボタンがタップされた時
		DOWNLOAD,
		/// インタースティシャル広告の「閉じる」ボタンがタップされた時
		CLOSE,
		/// インタースティシャル広告の「広告掲載元」ボタンがタップされた時
		INFORMATION,
	}

	/// <summary>
	/// Ad output detail results of NendAdInterstitial.
	/// * NendAdInterstitialの広告出力最終結果
	/// </summary>
	public enum NendAdInterstitialShowResult
	{
		/// <summary>
		/// 広告が表示出来た場合や、広告が読込み完了し表示準備が出来た場合
		/// </summary>
		AD_SHOW_SUCCESS,
		/// <summary>
		/// 広告が読込み完了していない場合
		/// </summary>
		AD_LOAD_INCOMPLETE,
		/// <summary>
		/// 広告のリクエスト処理が存在しない場合
		/// </summary>
		AD_REQUEST_INCOMPLETE,
		/// <summary>
		/// 広告の読込み処理（リクエスト~ダウンロード）が完了していない場合
		/// </summary>
		AD_DOWNLOAD_INCOMPLETE,
		/// <summary>
		/// 広告の頻度がリーチしている場合
		/// </summary>
		AD_FREQUENCY_NOT_RECHABLE,
		/// <summary>
		/// 広告の表示が前に表示されている場合
		/// </summary>
		AD_SHOW_ALREADY,
		/// <summary>
		/// 広告の配信がない場合などの配信状態が悪い場合
		/// </summary>
		AD_CANNOT_DISPLAY
	}

	/// <summary>
	///  List co-ordination ontology Parameter of NendAdInterstitialDidFinishLoadingWithStatus
	///  * ロードのステータスコード定義
	/// </summary>

	public enum NendAdInterstitialStatusCode
	{
		/// 正常に処理されました。
		SUCCESS,
		/// レスポンスのタイプが不正です。
		INVALID_RESPONSE_TYPE,
		/// 広告のリクエストに失敗しました。
		FAILED_AD_REQUEST,
		/// 広告の配信に失敗しました。
		FAILED_AD_DOWNLOAD
	}
}


namespace NendUnityPlugin.Common
{


	/// <summary>
	/// This enumeration defines the error codes of NendNativeAd.
	/// * エラーの種類定義
	/// </summary>

	public enum NendErrorCode
	{
		/// 広告サイズが大きい場合
		AD_SIZE_TOO_LARGE,
		/// レスポンスのタイプが不正な場合
		INVALID_RESPONSE_TYPE,
		/// 広告のリクエストに失敗しました。
		FAILED_AD_REQUEST,
		/// 広告の配信に失敗しました。
		FAILED_AD_DOWNLOAD,
		/// 広告サイズとNENDビューのサイズが違います。
		AD_SIZE_DIFFERENCES
	}
}


namespace NendUnityPlugin.Common
{

/// <summary>
/// [-] ScreenOrientationのモードを指定
/// </summary>

public enum Orientation
	{

		/// <summary>
		/// The numbers are fixed at 0 to 2 whatever the member order.
		/// </summary>
		HORIZONTAL = 0,

		VERTICAL = 1,

		UNSPECIFIED = 2
	}
}


namespace NendUnityPlugin.Layout
{

/// <summary>
/// [-] ユニット指定の単位
/// </summary>

public enum ComplexUnit
	{

		/// <summary>
		/// The values are implicit: DIP is 0 and PX is 1. A member inserted before PX would shift
		/// its number.
		/// </summary>
		DIP,

		PX
	}
}


namespace NendUnityPlugin.Layout
{




/// <summary>
/// [-] 広告ビュー配置指定するInterface.
/// </summary>

public interface NendAdLayoutBuilder
{



/// <summary>
/// [-] 指定した条件からパラメータを生成し返す。
/// </summary>

	string Build();
}
}


namespace NendUnityPlugin.Platform
{












/// <summary>
/// [-] インタースティシャル広告操作をするクラスで実装されるインターフェース
/// Interface that is implemented in the class after NendAdInterstitial sanitary manipulation
/// </summary>

interface NendAdInterstitialInterface
{

/// <summary>
/// インタースティシャル広告の読込みを行います。
/// * Load interstitial ads
/// </summary>

	void LoadInterstitialAd(string apiKey, string spotId, bool isOutputLog); 



/// <summary>
/// 広告の表示を行います。
/// * Display ads
/// </summary>

	void ShowInterstitialAd(string spotId);



/// <summary>
/// 広告の非表示を行います。
/// * The non-display of the advertisement.
/// </summary>

	void DismissInterstitialAd();



/// <summary>
/// [CAUTION] This method is called Uncast way
/// * Reload-enabled setting method
/// * 自動リロードの有効設定メソッド
/// </summary>

	void SetAutoReloadEnabled(bool enabled);

}
}


namespace NendUnityPlugin.Platform
{






/// <summary>
/// [-] ロギングを操作するクラスで
/// 実装されるインターフェース
/// </summary>

interface NendAdLoggerInterface
{

/// <summary>
/// [-] ログレベルをsetする。
/// </summary>

	void SetLogLevel(int level); 
}

}
