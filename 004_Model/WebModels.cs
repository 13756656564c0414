/*
 * Declares view models for the web back end: an image group that holds its detail list, and a
 * price-type entry with a check flag.
 */
using System.Collections.Generic;

namespace Model.WebModels
{
    // 网页后台用的模型，各只含调用方用到的成员

    public class Belrator_UpimageDetaModel
    {
        public string Name { get; set; }

        public string ImgIn { get; set; }

        public string typename { get; set; }

        public string loginname { get; set; }

        public string times { get; set; }

        public string address { get; set; }

        public string publicId { get; set; }

        public string pageType { get; set; }
    }

    public class Belrator_UpimageModel
    {
        public string viewId { get; set; }

        public string viewName { get; set; }

        public string Name { get; set; }

        public string billdate { get; set; }

        /// <summary>
        /// Lupimage stays null until assigned, so a view must check it before listing the details.
        /// </summary>
        public List<Belrator_UpimageDetaModel> Lupimage { get; set; }
    }

    public class ReqUserPriceLimits
    {
        public string PriceType { get; set; }

        public string PriceName { get; set; }

        /// <summary>
        /// IsCheck is a string, not a bool.
        /// </summary>
        public string IsCheck { get; set; }
    }
}
