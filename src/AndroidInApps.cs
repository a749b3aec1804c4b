/*
 * Handles Google Play in-app billing through Prime31's GoogleIAB. Start stores this instance in
 * the static obj, initializes billing, subscribes to the manager's purchase and inventory events,
 * and queries the two product ids. Whether a product arrives as a fresh purchase or in an
 * inventory reply, the no-ads product sets NoAdsBuy to 1 and the unlock product sets
 * TotalLevelsUnlocked to 15 in PlayerPrefs. ButtonActions gates its level buttons on that second
 * key.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Prime31;


public class AndroidInApps : MonoBehaviour
{
	public static AndroidInApps obj;
	
	
	// Use this for initialization
	void Start()
	{
		obj = this;
		checkLocks ();
		string key = "";
			
		key += "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			
		GoogleIAB.init( key );

		// The handlers are subscribed before queryInventory is called, so the reply to that query
		// is handled in this class.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

		var skus = new string[] { "com.flying.robot.car.game.flight.drive.noads", "com.flying.robot.car.game.flight.drive.unlocklevels" };
		GoogleIAB.queryInventory( skus );


		checkLocks ();
	}

	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if (purchase.productId == "com.flying.robot.car.game.flight.drive.noads") {
			PlayerPrefs.SetInt("NoAdsBuy",1);
		}
		if (purchase.productId == "com.flying.robot.car.game.flight.drive.unlocklevels") {
			// 15 satisfies the highest level gate in ButtonActions (Level15 needs at least 15), so
			// every level opens.
			PlayerPrefs.SetInt("TotalLevelsUnlocked",15);
		}


	}


	void purchaseFailedEvent( string error, int errorCode ) 
	{
		// After a failed purchase the inventory is queried again, so a product that is already
		// owned is still granted through queryInventorySucceededEvent.
		var skus = new string[] { "com.flying.robot.car.game.flight.drive.noads", "com.flying.robot.car.game.flight.drive.unlocklevels" };
		GoogleIAB.queryInventory( skus );
	}
	
	void queryInventoryFailedEvent( string error )
	{
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Writing the same values again changes nothing, so repeated queries from Start, a failed
		// purchase or the Restore button give the same result.
		foreach( GooglePurchase purchase in purchases )
		{



			if (purchase.productId == "com.flying.robot.car.game.flight.drive.noads") {
				PlayerPrefs.SetInt ("NoAdsBuy", 1);
			}
			if (purchase.productId == "com.flying.robot.car.game.flight.drive.unlocklevels") {
				PlayerPrefs.SetInt ("TotalLevelsUnlocked", 15);
			}

			

		}
	}

	void  checkLocks()
	{
	}

}
