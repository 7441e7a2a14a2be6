namespace RecMicConfigurationTool.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.Equals(null, resourceMan))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RecMicConfigurationTool.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static global::System.Drawing.Bitmap BG_CategoryBar
		{
			get
			{
				object obj = ResourceManager.GetObject("BG_CategoryBar", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap BG_CategorySelected
		{
			get
			{
				object obj = ResourceManager.GetObject("BG_CategorySelected", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap BG_MainToolbar
		{
			get
			{
				object obj = ResourceManager.GetObject("BG_MainToolbar", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap CB_Advanced
		{
			get
			{
				object obj = ResourceManager.GetObject("CB_Advanced", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap CB_Advanced_Selected
		{
			get
			{
				object obj = ResourceManager.GetObject("CB_Advanced_Selected", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap CB_Button
		{
			get
			{
				object obj = ResourceManager.GetObject("CB_Button", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap CB_Button_Selected
		{
			get
			{
				object obj = ResourceManager.GetObject("CB_Button_Selected", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap CB_Firmware
		{
			get
			{
				object obj = ResourceManager.GetObject("CB_Firmware", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap CB_Firmware_Selected
		{
			get
			{
				object obj = ResourceManager.GetObject("CB_Firmware_Selected", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap CB_Microphone
		{
			get
			{
				object obj = ResourceManager.GetObject("CB_Microphone", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap CB_Microphone_Selected
		{
			get
			{
				object obj = ResourceManager.GetObject("CB_Microphone_Selected", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap CB_PointingDevice
		{
			get
			{
				object obj = ResourceManager.GetObject("CB_PointingDevice", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap CB_PointingDevice_Selected
		{
			get
			{
				object obj = ResourceManager.GetObject("CB_PointingDevice_Selected", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap DR1200
		{
			get
			{
				object obj = ResourceManager.GetObject("DR1200", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap DR1200_HitMask
		{
			get
			{
				object obj = ResourceManager.GetObject("DR1200_HitMask", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap DR2100
		{
			get
			{
				object obj = ResourceManager.GetObject("DR2100", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap DR2100_HitMask
		{
			get
			{
				object obj = ResourceManager.GetObject("DR2100_HitMask", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap DR2200
		{
			get
			{
				object obj = ResourceManager.GetObject("DR2200", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap DR2200_HitMask
		{
			get
			{
				object obj = ResourceManager.GetObject("DR2200_HitMask", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap DR2300
		{
			get
			{
				object obj = ResourceManager.GetObject("DR2300", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap DR2300_HitMask
		{
			get
			{
				object obj = ResourceManager.GetObject("DR2300_HitMask", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap FW_Information
		{
			get
			{
				object obj = ResourceManager.GetObject("FW_Information", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap MB_Customize
		{
			get
			{
				object obj = ResourceManager.GetObject("MB_Customize", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap MB_LeftHanded
		{
			get
			{
				object obj = ResourceManager.GetObject("MB_LeftHanded", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap MB_RightHanded
		{
			get
			{
				object obj = ResourceManager.GetObject("MB_RightHanded", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap Mic_DirectionalityNarrow
		{
			get
			{
				object obj = ResourceManager.GetObject("Mic_DirectionalityNarrow", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap Mic_DirectionalityWide
		{
			get
			{
				object obj = ResourceManager.GetObject("Mic_DirectionalityWide", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap Mic_LevelActive
		{
			get
			{
				object obj = ResourceManager.GetObject("Mic_LevelActive", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap Mic_LevelBar
		{
			get
			{
				object obj = ResourceManager.GetObject("Mic_LevelBar", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap Mic_NoiseCancelHigh
		{
			get
			{
				object obj = ResourceManager.GetObject("Mic_NoiseCancelHigh", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap Mic_NoiseCancelLow
		{
			get
			{
				object obj = ResourceManager.GetObject("Mic_NoiseCancelLow", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0066
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0066", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0067
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0067", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0068
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0068", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0069
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0069", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0070
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0070", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0071
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0071", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0072
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0072", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0073
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0073", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0074
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0074", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0075
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0075", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0076
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0076", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0077
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0077", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0078
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0078", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0079
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0079", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0080
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0080", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0081
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0081", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0082
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0082", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0083
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0083", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0084
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0084", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0085
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0085", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0086
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0086", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0087
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0087", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0094
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0094", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic1Parts0095
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic1Parts0095", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0031
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0031", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0032
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0032", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0033
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0033", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0034
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0034", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0035
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0035", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0036
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0036", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0037
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0037", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0038
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0038", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0039
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0039", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0040
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0040", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0041
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0041", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0042
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0042", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0043
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0043", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0044
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0044", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0045
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0045", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0048
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0048", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0049
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0049", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0050
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0050", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0053
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0053", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0054
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0054", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0055
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0055", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0056
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0056", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0057
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0057", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0058
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0058", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0059
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0059", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0060
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0060", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RecMic2Parts0061
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMic2Parts0061", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Icon RecMicConfigurationTool
		{
			get
			{
				object obj = ResourceManager.GetObject("RecMicConfigurationTool", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RM4000
		{
			get
			{
				object obj = ResourceManager.GetObject("RM4000", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RM4000_HitMask
		{
			get
			{
				object obj = ResourceManager.GetObject("RM4000_HitMask", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RM4010_4015
		{
			get
			{
				object obj = ResourceManager.GetObject("RM4010_4015", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RM4010_4015_HitMask
		{
			get
			{
				object obj = ResourceManager.GetObject("RM4010_4015_HitMask", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RM4100
		{
			get
			{
				object obj = ResourceManager.GetObject("RM4100", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RM4100_HitMask
		{
			get
			{
				object obj = ResourceManager.GetObject("RM4100_HitMask", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RM4110
		{
			get
			{
				object obj = ResourceManager.GetObject("RM4110", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap RM4110_HitMask
		{
			get
			{
				object obj = ResourceManager.GetObject("RM4110_HitMask", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static byte[] StartPage_Normal_CSY
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Normal_CSY", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Normal_DEU
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Normal_DEU", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Normal_ENU
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Normal_ENU", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Normal_ESP
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Normal_ESP", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Normal_FRA
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Normal_FRA", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Normal_RUS
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Normal_RUS", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Normal_SVE
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Normal_SVE", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Write_CSY
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Write_CSY", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Write_DEU
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Write_DEU", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Write_ENU
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Write_ENU", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Write_ESP
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Write_ESP", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Write_FRA
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Write_FRA", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Write_RUS
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Write_RUS", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static byte[] StartPage_Write_SVE
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPage_Write_SVE", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TB_AC_Add
		{
			get
			{
				object obj = ResourceManager.GetObject("TB_AC_Add", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TB_AC_Delete
		{
			get
			{
				object obj = ResourceManager.GetObject("TB_AC_Delete", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TB_AC_Properties
		{
			get
			{
				object obj = ResourceManager.GetObject("TB_AC_Properties", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TB_DV_Download
		{
			get
			{
				object obj = ResourceManager.GetObject("TB_DV_Download", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TB_DV_Reset
		{
			get
			{
				object obj = ResourceManager.GetObject("TB_DV_Reset", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TB_DV_Upload
		{
			get
			{
				object obj = ResourceManager.GetObject("TB_DV_Upload", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TB_Main_Application
		{
			get
			{
				object obj = ResourceManager.GetObject("TB_Main_Application", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TB_Main_Device
		{
			get
			{
				object obj = ResourceManager.GetObject("TB_Main_Device", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TB_Main_Help
		{
			get
			{
				object obj = ResourceManager.GetObject("TB_Main_Help", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TMP_Default
		{
			get
			{
				object obj = ResourceManager.GetObject("TMP_Default", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Icon TMP_Disable
		{
			get
			{
				object obj = ResourceManager.GetObject("TMP_Disable", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap TMP_Dropdown
		{
			get
			{
				object obj = ResourceManager.GetObject("TMP_Dropdown", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Icon TT_Paused
		{
			get
			{
				object obj = ResourceManager.GetObject("TT_Paused", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		internal static global::System.Drawing.Icon TT_Stopped
		{
			get
			{
				object obj = ResourceManager.GetObject("TT_Stopped", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
	}
}
