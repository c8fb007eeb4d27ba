// Stand-in for the kairo framework's record store (outside code): records are files under the save
// folder, Folder/rs<store>/<record>.bin, numbered from 0.
using System;
using System.IO;

namespace kairo.unity.io
{
	public interface RecordStoreListener
	{
		// A record write failed; the listener may free memory and try dos.Flush(). True asks for one more
		// write.
		bool OnWriteRecordError(java.io.DataOutputStream dos, Exception err);
	}

	public class RecordStore
	{
		// The save folder; run/ (--save) and tests set it.
		public static string Folder = "save";
		// Makes the next WriteRecord fail (a test and run/ switch).
		public static bool FailNextWrite;

		private static RecordStoreListener listener_;
		private static readonly object lock_ = new object();

		private int store_;

		private RecordStore(int store)
		{
			store_ = store;
		}

		public static void SetListener(RecordStoreListener listener)
		{
			listener_ = listener;
		}

		public static void CreateRecordStore()
		{
			Directory.CreateDirectory(Folder);
		}

		// Opens store n, creating it when needed.
		public static RecordStore OpenRecordStore(int store)
		{
			Directory.CreateDirectory(StorePath(store));
			return new RecordStore(store);
		}

		// Throws IOException when the store or record does not exist.
		public static byte[] ReadRecord(int store, int record)
		{
			lock (lock_)
			{
				return File.ReadAllBytes(RecordPath(store, record));
			}
		}

		// On failure the listener may free memory and ask for one more try; with no listener, or when it
		// gives up, the error is thrown.
		public static void WriteRecord(int store, int record, byte[] data)
		{
			lock (lock_)
			{
				string path = RecordPath(store, record);
				try
				{
					if (FailNextWrite)
					{
						FailNextWrite = false;
						throw new IOException("record write failed: " + path);
					}
					File.WriteAllBytes(path, data);
				}
				catch (Exception e)
				{
					if (listener_ == null || !listener_.OnWriteRecordError(new java.io.DataOutputStream(new RecordOutput(path, data)), e))
					{
						throw;
					}
					File.WriteAllBytes(path, data);
				}
			}
		}

		// A zero-filled record; returns its number.
		public int AddRecord(int size)
		{
			return AddRecord(new byte[size]);
		}

		public int AddRecord(byte[] data)
		{
			lock (lock_)
			{
				int record = GetNumRecords();
				File.WriteAllBytes(RecordPath(store_, record), data);
				return record;
			}
		}

		public int GetNumRecords()
		{
			int n = 0;
			while (File.Exists(RecordPath(store_, n)))
			{
				n++;
			}
			return n;
		}

		public void CloseRecordStore()
		{
		}

		private static string StorePath(int store)
		{
			return Path.Combine(Folder, "rs" + store);
		}

		private static string RecordPath(int store, int record)
		{
			return Path.Combine(StorePath(store), record + ".bin");
		}

		// The stream handed to the listener: flushing it writes the record.
		private class RecordOutput : java.io.OutputStream
		{
			private string path_;
			private byte[] data_;

			public RecordOutput(string path, byte[] data)
			{
				path_ = path;
				data_ = data;
			}

			public override void Flush()
			{
				File.WriteAllBytes(path_, data_);
			}
		}
	}
}
