/*
 * ShowCaseValueVO is a bare subclass of BaseShowCaseValueVO that declares nothing new.
 */
namespace com.alvoria.anno.shop {
	public class ShowCaseValueVO : BaseShowCaseValueVO {
	}
}
