/*
 * Resolves the purchase success, restore and refund signals from the injection binder after the
 * base context maps its bindings, and exposes them as public fields. OnInitialized is raised last,
 * so a handler attached before mapBindings runs finds all three fields already filled.
 */
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Context {
  public class PaidItemsContext : HContext {
    public UnityAction OnInitialized;

    public OnPurchaseSuccessSignal OnPurchaseSuccessSignal;
    public OnPurchaseRestoreSignal OnPurchaseRestoredSignal;
    public OnRefundProductSignal OnRefundPurchaseSignal;

    public PaidItemsContext(MonoBehaviour view) : base(view) { }

    protected override void mapBindings() {
      base.mapBindings();

      OnPurchaseSuccessSignal = injectionBinder.GetInstance<OnPurchaseSuccessSignal>();
      OnPurchaseRestoredSignal = injectionBinder.GetInstance<OnPurchaseRestoreSignal>();
      OnRefundPurchaseSignal = injectionBinder.GetInstance<OnRefundProductSignal>();

      OnInitialized?.Invoke();
    }
  }

  public class PaidItemsContextView : HContextView<PaidItemsContext> { }
}
