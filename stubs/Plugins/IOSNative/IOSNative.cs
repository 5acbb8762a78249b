// Stand-in for the iOS native store plug-in (StoreKit purchases), written from its only caller,
// IOSBuyer. A billing stand-in: the store loads no products and every purchase is answered
// unpaid (Failed). Only a test's own call to TestSetNextPurchaseState may set another answer.
// Results arrive on a later frame, as the native side's do.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The manager is created on first access to Instance, as a component on a new object kept across
/// scene loads, and its static events carry every result. BuyProduct uses a state set by
/// TestSetNextPurchaseState for one purchase, then clears it; only a Purchased answer gets a
/// transaction id and receipt, numbered by a static counter from 1.
/// </summary>
public enum InAppPurchaseState
{
    Purchased,
    Restored,
    Deferred,
    Failed
}

public class ISN_Error
{
    public ISN_Error(int code, string description)
    {
        Code = code;
        Description = description;
    }

    public int Code { get; private set; }
    public string Description { get; private set; }
}

public class ISN_Result
{
    public ISN_Result(ISN_Error error)
    {
        Error = error;
    }

    public ISN_Error Error { get; private set; }
    public bool IsSucceeded { get { return Error == null; } }
}

public class IOSStoreKitResult : ISN_Result
{
    public IOSStoreKitResult(string productIdentifier, InAppPurchaseState state, ISN_Error error) : base(error)
    {
        ProductIdentifier = productIdentifier;
        State = state;
    }

    public InAppPurchaseState State { get; private set; }
    public string ProductIdentifier { get; private set; }
    public string Receipt { get; set; } = string.Empty;
    public string TransactionIdentifier { get; set; } = string.Empty;
}

public class IOSProductTemplate { }

public abstract class ISN_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance_;

    public static T Instance
    {
        get
        {
            if (instance_ == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                instance_ = go.AddComponent<T>();
            }
            return instance_;
        }
    }

    public static T instance { get { return Instance; } }
}

public class IOSInAppPurchaseManager : ISN_Singleton<IOSInAppPurchaseManager>
{
    public static event Action<ISN_Result> OnStoreKitInitComplete;
    public static event Action<IOSStoreKitResult> OnTransactionComplete;

    private static InAppPurchaseState? nextPurchaseState_;
    private static int transactionCount_;
    private readonly List<string> productIds_ = new List<string>();

    public List<IOSProductTemplate> products { get; } = new List<IOSProductTemplate>();

    /// <summary>For tests only: the next purchase is answered with this state instead of Failed.</summary>
    public static void TestSetNextPurchaseState(InAppPurchaseState state)
    {
        nextPurchaseState_ = state;
    }

    public void AddProductId(string productId)
    {
        productIds_.Add(productId);
    }

    public void LoadStore()
    {
        Debug.Log("IOSInAppPurchaseManager.LoadStore: " + productIds_.Count + " product ids asked for, no products loaded");
        StartCoroutine(NextFrame(() => OnStoreKitInitComplete?.Invoke(new ISN_Result(null))));
    }

    public void BuyProduct(string productId)
    {
        InAppPurchaseState state = nextPurchaseState_ ?? InAppPurchaseState.Failed;
        nextPurchaseState_ = null;
        ISN_Error error = state == InAppPurchaseState.Failed ? new ISN_Error(0, "The stand-in store takes no payment") : null;
        var result = new IOSStoreKitResult(productId, state, error);
        if (state == InAppPurchaseState.Purchased)
        {
            transactionCount_++;
            result.TransactionIdentifier = "standin-transaction-" + transactionCount_;
            result.Receipt = "standin-receipt-" + productId + "-" + transactionCount_;
        }
        StartCoroutine(NextFrame(() => OnTransactionComplete?.Invoke(result)));
    }

    private static IEnumerator NextFrame(Action action)
    {
        yield return null;
        action();
    }
}

public static class IOSNativePopUpManager
{
    public static void showMessage(string title, string message)
    {
        Debug.Log("[" + title + "] " + message);
    }
}
