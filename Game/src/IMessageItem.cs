/*
 * Mail list item that can take focus, set its colors by a bool, and return its MailGVO.
 */
using com.alvoria.anno.gui.model.vo;

public interface IMessageItem
{
	void focus();

	void setColors(bool b);

	MailGVO getMail();
}
