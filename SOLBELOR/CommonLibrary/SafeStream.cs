/*
 * Wraps another stream and forwards every read, write, seek, length, timeout and asynchronous call
 * straight to it, while letting the caller keep the inner stream open past the wrapper's own Close
 * or Dispose. The DontCloseStream flag decides this: when false, closing or disposing the wrapper
 * disposes the inner stream; when true, the inner stream stays usable for another owner.
 */
using System;
using System.IO;

namespace SOLBELOR.CommonLibrary
{
    public class SafeStream : Stream
    {
        private Stream _st;
        /// <summary>
        /// Defaults to false, so a wrapper disposes its inner stream on close unless the flag is
        /// set before Close or Dispose.
        /// </summary>
        private bool _dontCloseStream = false;

        public SafeStream(Stream st)
        {
            _st = st;
        }

        public bool DontCloseStream
        {
            get => _dontCloseStream;
            set => _dontCloseStream = value;
        }

        protected override void Dispose(bool disposing)
        {
            // The disposing argument is not consulted and the base implementation is not called;
            // the only effect is disposing the inner stream when the flag is clear.
            if (!DontCloseStream)
                _st.Dispose();
        }

        public override void Close()
        {
            if (!DontCloseStream)
            {
                // Stream.Close calls Dispose(true), which reaches the override above and disposes
                // the inner stream there.
                base.Close();
            }
        }

        public override bool CanRead
        {
            get { return _st.CanRead; }
        }

        public override bool CanSeek
        {
            get { return _st.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return _st.CanWrite; }
        }

        public override void Flush()
        {
            _st.Flush();
        }

        public override long Length
        {
            get { return _st.Length; }
        }

        public override long Position
        {
            get
            {
                return _st.Position;
            }
            set
            {
                _st.Position = value;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _st.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return _st.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            _st.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _st.Write(buffer, offset, count);
        }

        public override bool CanTimeout
        {
            get
            {
                return _st.CanTimeout;
            }
        }

        public override int ReadTimeout
        {
            get
            {
                return _st.ReadTimeout;
            }
            set
            {
                _st.ReadTimeout = value;
            }
        }

        /// <summary>
        /// Declared virtual rather than override, so this forwarding applies only when the property
        /// is used through a SafeStream-typed reference.
        /// </summary>
        public virtual int WriteTimeout
        {
            get
            {
                return _st.WriteTimeout;
            }
            set
            {
                _st.WriteTimeout = value;
            }
        }

        public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            return _st.BeginRead(buffer, offset, count, callback, state);
        }

        public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            return _st.BeginWrite(buffer, offset, count, callback, state);
        }

        /// <summary>
        /// Hides Stream.Dispose; through a Stream or IDisposable reference the base Dispose runs
        /// Close instead, and both paths check DontCloseStream.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        public override int EndRead(IAsyncResult asyncResult)
        {
            return _st.EndRead(asyncResult);
        }

        public override void EndWrite(IAsyncResult asyncResult)
        {
            _st.EndWrite(asyncResult);
        }

        public override void WriteByte(byte value)
        {
            _st.WriteByte(value);
        }
    }
}
