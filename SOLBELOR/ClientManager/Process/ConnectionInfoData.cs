/*
 * Maps a connection speed to a maximum number of parallel downloads, using a fixed table of speed
 * tiers that each hold a speed and its parallel limit.
 */
using System.Collections.Generic;

namespace SOLBELOR.ClientManager.Process
{
    public class ConnectionInfoData
    {
        static private List<ConnectionInfoData> _infoLst;
        private int _speed;
        private int _maxParallel;

        static ConnectionInfoData()
        {
            _infoLst = new List<ConnectionInfoData>();

            _infoLst = new List<ConnectionInfoData>();
            // Tiers must stay in ascending speed order, because the lookup walks them from the
            // highest down.
            _infoLst.Add(new ConnectionInfoData(64, 4));
            _infoLst.Add(new ConnectionInfoData(128, 6));
            _infoLst.Add(new ConnectionInfoData(256, 8));
            _infoLst.Add(new ConnectionInfoData(512, 12));
            _infoLst.Add(new ConnectionInfoData(1024, 15));
            _infoLst.Add(new ConnectionInfoData(2048, 20));
            _infoLst.Add(new ConnectionInfoData(4096, 30));
        }

        /// <summary>
        /// Returns the lowest tier whose Speed*1024 is greater than speed. For speed 307200, tiers
        /// 4096 down to 512 all exceed it and 256*1024 = 262144 does not, so (512, 12) is returned.
        /// A speed equal to a threshold goes to the next tier up, anything below 65536 gets (64,
        /// 4), and anything at or above 4096*1024 gets (4096, 30).
        /// </summary>
        public static ConnectionInfoData GetDataByConnection(int speed)
        {
            ConnectionInfoData cs = _infoLst[_infoLst.Count-1];
            for (int i = _infoLst.Count-1; i >= 0; i--)
            {
                ConnectionInfoData data = _infoLst[i];

                if (data.Speed*1024 > speed)
                {
                    cs = data;
                    continue;
                }
                
                return cs;
            }
            return cs;
        }

        private ConnectionInfoData(int speed, int maxParallel)
        {
            _speed = speed;
            _maxParallel = maxParallel;
        }

        public int Speed
        {
            get { return _speed; }
        }
        public int MaxParallel
        {
            get { return _maxParallel; }
        }
    }
}
