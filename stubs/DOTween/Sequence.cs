// Stand-in for DG.Tweening.Sequence (DOTween): a timeline of tweens, callbacks and intervals played as one tween.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// Items keep their place on the timeline (a tween's own delay shifts its place); Join places at the last
    /// placed item's time. Going forward renders items in time order and fires the callbacks passed; going back
    /// renders them in reverse order, so rewinding restores the earliest start values.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            internal float start, end;
            internal Tween tween;
            internal TweenCallback callback;
        }

        private readonly List<Item> items = new List<Item>();
        private float lastPlaced;

        internal Sequence() { }

        public Sequence Append(Tween t) => Place(duration, t, null);

        public Sequence Join(Tween t) => Place(lastPlaced, t, null);

        public Sequence Insert(float atPosition, Tween t) => Place(atPosition, t, null);

        public Sequence AppendCallback(TweenCallback callback) => Place(duration, null, callback);

        public Sequence InsertCallback(float atPosition, TweenCallback callback) => Place(atPosition, null, callback);

        public Sequence AppendInterval(float interval)
        {
            lastPlaced = duration;
            duration += interval;
            return this;
        }

        private Sequence Place(float at, Tween tween, TweenCallback callback)
        {
            var item = new Item { start = at, end = at, tween = tween, callback = callback };
            if (tween != null)
            {
                tween.nested = true;
                item.start += tween.delay;
                item.end = item.start + tween.Full;
            }
            lastPlaced = at;
            items.Insert(items.FindLastIndex(i => i.start <= item.start) + 1, item);
            duration = Math.Max(duration, item.end);
            return this;
        }

        internal override bool Dead => items.Exists(i => i.tween != null && i.tween.Dead);

        internal override void Render(float from, float to, bool callbacks)
        {
            if (to >= from)
            {
                foreach (Item i in items)
                {
                    if (i.tween == null)
                    {
                        if (callbacks && from < i.start && i.start <= to) i.callback?.Invoke();
                    }
                    else if (to >= i.start && from < i.end)
                    {
                        i.tween.Goto(to - i.start, callbacks);
                    }
                }
                return;
            }
            for (int k = items.Count - 1; k >= 0; k--)
            {
                Item i = items[k];
                if (i.tween != null && from > i.start && to < i.end) i.tween.Goto(to - i.start, false);
            }
        }
    }
}
