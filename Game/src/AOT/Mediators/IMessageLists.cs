/*
 * Exposes an inbox and an outbox, each a getter-only list of MailGVO.
 */
using System.Collections.Generic;
using com.alvoria.anno.gui.model.vo;

namespace AOT.Mediators
{
	public interface IMessageLists
	{
		List<MailGVO> inbox
		{
			get;
		}

		List<MailGVO> outbox
		{
			get;
		}
	}
}
