/*
 * Wraps one public integer vector, created empty with each instance.
 */
using flash;
using System;

namespace com.alvoria.anno {
	public class VectorListInt : flash.Object	{
		public Vector<int> mList = new Vector<int>();
    }
}
