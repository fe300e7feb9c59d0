/*
 * Makes a UI item draggable and acts on where it is dropped. Awake creates the subjects, adds an
 * ObservableEventTrigger and subscribes to drag start, drag and drag end. Entering or leaving a
 * collider tagged "trg" sets CollisionTrigger, and that flag picks which of two end-drag handlers
 * runs. Both handlers put the item back at (-300, -740). A drop over a "trg" area calls
 * ActionForAfterDrag.AfterDrag with the current stage. Any other drop calls AfterDragNonAction and
 * disables the hint button.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

public class DragScript :MonoBehaviour
{
    public Subject<Vector2> DragStart { get; private set; }
    public Subject<Vector2> Drop { get; private set; }
    
    public Subject<Vector2> defaultposision { get; private set; }

    void Awake()
    {
        DragStart = new Subject<Vector2>();
        Drop = new Subject<Vector2>();
        defaultposision = new Subject<Vector2>();

        // Screen points are converted into the local space of the root object's RectTransform
        // using Camera.main. Every handler below uses this same conversion.
        var rt = this.transform.root.gameObject.GetComponent<RectTransform>();

        // ドラッグが始まった時の位置
        var dragStartAnchoredPosition = Vector2.zero;
        var trigger = this.gameObject.AddComponent<ObservableEventTrigger>();
        // Captured by the trigger and end-drag closures below. It is true while the item overlaps
        // a collider tagged "trg".
        bool CollisionTrigger = false;
        /// <summary>
        /// ドラッグ開始時
        /// </summary>
        DefaultController DefCon = GameObject.Find("Manager").gameObject.GetComponent<DefaultController>();
        // On drag start, the area-move icons are hidden, the hint button is enabled, and the start
        // point is pushed to subscribers of DragStart.
        trigger.OnBeginDragAsObservable()
            .Subscribe(_ =>
            {
                DefCon.AreaMoveIconDelete();
                DefCon.HintButtonenable();
                RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, Input.mousePosition, Camera.main, out dragStartAnchoredPosition);
                DragStart.OnNext(dragStartAnchoredPosition);
            }).AddTo(this);

        /// <summary>
        /// ドラッグ中
        /// </summary>
        trigger.OnDragAsObservable()
           .Subscribe(_ =>
           {
               DefCon.AreaMoveIconDelete();
               DefCon.HintButtonenable();
               RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, Input.mousePosition, Camera.main, out dragStartAnchoredPosition);
               this.transform.localPosition = dragStartAnchoredPosition;
           }).AddTo(this);

        // Enter and exit only flip the flag. What the drop actually does is decided at drag end.
        this.OnTriggerEnter2DAsObservable()
            .Where(x => x.gameObject.tag == "trg")
            .Subscribe(_ =>
            {
                CollisionTrigger = true;
            });

        this.OnTriggerExit2DAsObservable()
            .Where(x => x.gameObject.tag == "trg")
            .Subscribe(_ =>
            {
                CollisionTrigger = false;
            });



        //#######################Yescollisiontruggerドラッグした物が右側のエリアに持っていかれているかどうか

        trigger.OnEndDragAsObservable()
            .Where(_ => CollisionTrigger == true)
            .Subscribe(_ =>
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, Input.mousePosition, Camera.main, out dragStartAnchoredPosition);
                var stageNo = PlayerPrefs.GetInt("StageNo");
                ActionForAfterDrag AFAD = GameObject.Find("Manager").gameObject.GetComponent<ActionForAfterDrag>();
                // The drop action runs first, and only then is the item sent back to its home
                // position.
                AFAD.AfterDrag(stageNo);
                this.transform.localPosition = new Vector2(-300, -740);
                Debug.Log("戻す");
            }).AddTo(this);
        //##########NoneCollisionTrigger
        trigger.OnEndDragAsObservable()
            .Where(_ => CollisionTrigger == false)
            .Subscribe(_ =>
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, Input.mousePosition, Camera.main, out dragStartAnchoredPosition);
                this.transform.localPosition = new Vector2(-300, -740);
                Debug.Log("戻す");
                AfterDragNonAction AFDN = GameObject.Find("Manager").gameObject.GetComponent<AfterDragNonAction>();
                AFDN.AfterNonAction();
                DefCon.HintButtonDisable();
            }).AddTo(this);
    }
}
