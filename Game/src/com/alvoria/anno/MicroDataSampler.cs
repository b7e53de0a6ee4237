/*
 * Holds a start time and four public integer vectors, all null until assigned.
 */
using flash;
using System;

namespace com.alvoria.anno {
	public class MicroDataSampler : flash.Object	{
		public int startTime;
		public Vector<int> create;
		public Vector<int> updates;
		public Vector<int> remove;
		public Vector<int> server2Client;
	}
}
