namespace YIMEngine
{
    /// <summary>
    /// Extra gif parameter internal  
    /// </summary>
    public class ExtraGifParamInternal
    {
        /// <summary>
        ///     My name
        /// </summary>
        public string nickname { get; set; }
        /// <summary>
        ///      My server area
        ///      服务器区部
        /// </summary>
        public string server_area { get; set; }

        /// <summary>
        ///   My location
        /// </summary>
        public string location { get; set; }

        /// <summary>
        ///    My score
        ///    分数
        /// </summary>
        public string score { get; set; }

        /// <summary>
        ///    My level
        /// </summary>
        public string level { get; set; }

        /// <summary>
        ///    VIP Level
        /// </summary>
        public string vip_level { get; set; }

        /// <summary>
        ///   Extra information
        ///   额外信息
        /// </summary>
        public string extra { get; set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="YIMEngine.ExtraGifParamInternal"/> class.
        /// </summary>
        /// 
        public ExtraGifParamInternal()
        {
        }
    }

    /// <summary>
    /// IM extra user info internal 
    /// 内部IM合作伙伴额外用户信息
    /// </summary>
    public class IMExtraUserInfoInternal
    {
        /// <summary>
        /// Every field is a string, ids and levels included. All of them stay null until set, and
        /// the class does no checks.
        /// </summary>
        public string nickname { get; set; }
        public string server_area { get; set; }
        public string server_area_id { get; set; }
        public string location { get; set; }
        public string location_id { get; set; }
        public string platform { get; set; }
        public string platform_id { get; set; }
        public string level { get; set; }
        public string vip_level { get; set; }
        public string extra { get; set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="YIMEngine.IMExtraUserInfoInternal"/> class.
        /// </summary>
        public IMExtraUserInfoInternal()
        {
        }
    }
   
}
