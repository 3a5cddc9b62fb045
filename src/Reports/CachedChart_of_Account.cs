using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace ZalraTo.Reports {
    
    /// <summary>
    /// Cache wrapper that hands the viewer new Chart_of_Account reports. Every setting below is
    /// fixed in code, so changing it means editing this class.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
    public class CachedChart_of_Account: Component, ICachedReport {
        public CachedChart_of_Account() {
        }
        
        [Browsable(false),            
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // This always returns true. The setter discards whatever is assigned, so a caller
            // cannot turn caching off.
            get {
                return true;
            }
            set {
                
            }
        }
        
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Logon info is never shared, and assignments are ignored.
                return false;
            }
            set {
                
            }
        }
        
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                
            }
        }
        
        public virtual ReportDocument CreateReport() {
            Chart_of_Account report;
            report = new Chart_of_Account();
            // The report takes this component's site, which is null while the component is
            // unsited.
            report.Site = this.Site;
            return report;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            // The key will automatically default if null is returned.
            // This is the recommended implementation.
            // A non-null key must be returned if a non-default value for 
            // IsCacheable is to be used.
            // Format of the key can be anything but must be unique across
            // all reports.
            return key;
        }
    }
}
