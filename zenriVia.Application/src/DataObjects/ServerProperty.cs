/*
 * Holds the server's local time, UTC time and offset in seconds as three independent values;
 * nothing computes the offset from the two times or keeps them consistent.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	public class ServerProperty
	{
		private DateTime m_dteServerLocalTime;
		private DateTime m_dteServerUTCTime;
		private int m_intServerOffsetInSecs;

		public ServerProperty() {}

		public DateTime ServerLocalTime
		{
			get { return m_dteServerLocalTime; }
			set { m_dteServerLocalTime = value; }
		}

		public DateTime ServerUTCTime
		{
			get { return m_dteServerUTCTime; }
			set { m_dteServerUTCTime = value; }
		}

		public Int32 ServerOffsetInSecs
		{
			get { return m_intServerOffsetInSecs; }
			set { m_intServerOffsetInSecs = value; }
		}
	}
}
