namespace com.alvoria.anno.production
{
	/// <summary>
	/// What a production needs as input (ProductionDefinitionVO.inputType); the values are those of
	/// the definition's INPUTTYP_ constants. A deposit production needs no goods (EXTRA) but a pipe
	/// into the deposit (REQUIRES_PIPE).
	/// </summary>
	public static class InputType
	{
		public const int NONE = ProductionDefinitionVO.INPUTTYP_NONE;
		public const int GOODS = ProductionDefinitionVO.INPUTTYP_GOOD;
		public const int EXTRA = ProductionDefinitionVO.INPUTTYP_DEPOSIT;
		public const int REQUIRES_PIPE = ProductionDefinitionVO.INPUTTYP_DEPOSIT;
		public const int FIELD = ProductionDefinitionVO.INPUTTYP_FIELD;
		public const int EXTERNAL = ProductionDefinitionVO.INPUTTYP_EXTERNAL;
	}
}
