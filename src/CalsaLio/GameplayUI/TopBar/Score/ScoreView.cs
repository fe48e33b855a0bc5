/*
 * Base score text view whose Show and Hide switch the object's active state.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar.Score
{
    public class ScoreView : HText
    {
        public void Show() => gameObject.SetActive(true);

        public void Hide() => gameObject.SetActive(false);
    }
}
