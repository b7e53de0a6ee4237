/*
 * A contract for views that can be shown and hidden on demand.
 */
namespace AOT.Views
{
    public interface IHidableView
    {
        void show();
        void hide();
    }
}
