/*
 * Concrete items flyout notification, adding only a constructor to its base.
 */
namespace com.alvoria.anno.notification
{
   public class ItemsFlyoutNotificationVO : BaseItemsFlyoutNotificationVO
   {
      public ItemsFlyoutNotificationVO()
      {
      }
   }
}
