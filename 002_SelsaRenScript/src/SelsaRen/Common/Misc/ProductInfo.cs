using System;
using System.Reflection;

namespace SelsaRen.Common.Misc
{
    /// <summary>
    /// Name and version of the running product, taken from the entry assembly.
    /// </summary>
    public class ProductInfo
    {
        #region Fields

        private static readonly ProductInfo s_instance = new ProductInfo();

        #endregion

        #region Constructors

        private ProductInfo()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(ProductInfo).Assembly;
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(
                assembly, typeof(AssemblyProductAttribute));
            ProductName = product != null && !string.IsNullOrEmpty(product.Product)
                ? product.Product
                : "SelsaRen Script";
            Version = assembly.GetName().Version ?? new Version(1, 0);
        }

        #endregion

        #region Properties

        public static ProductInfo Instance
        {
            get { return s_instance; }
        }

        public string ProductName { get; private set; }

        public Version Version { get; private set; }

        /// <summary>The version as shown to users: major.minor.build.</summary>
        public string FormatVersion
        {
            get { return Version.ToString(3); }
        }

        #endregion
    }
}
