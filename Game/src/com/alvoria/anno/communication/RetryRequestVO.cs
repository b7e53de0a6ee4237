/*
 * Declares RetryRequestVO; all its members come from BaseRetryRequestVO.
 */
namespace com.alvoria.anno.communication {
	public class RetryRequestVO : BaseRetryRequestVO {
	}
}
