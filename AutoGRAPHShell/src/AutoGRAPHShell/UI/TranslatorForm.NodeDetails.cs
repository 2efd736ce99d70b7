/*
 * Shows and edits one translation tree node: each translatable attribute of the node's source
 * element is paired with its translated copy in the target element. Selecting a node fills the
 * editors through each binding's AttributeComparer, and an optional reference language document
 * can supply the source-side text. Editor changes run through OnTreeSelectionChanged into
 * SaveNodeToDocument, which rebuilds the target attributes through each binding's ElementVisitor.
 * That save then refreshes node status up to the root and marks the language as modified.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Classes;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI
{
	public partial class TranslatorForm : XtraForm
	{
		/// <summary>
		/// A null node clears the label and hides every attribute group. Otherwise a group is shown
		/// only when the source element carries that attribute, and its comparer gets the target
		/// attribute, which may be null.
		/// </summary>
		void RefreshNodeDetails(TreeNode e)
		{
			if (e != null)
			{
				var tag = (NodeTag) e.Tag;
				languageNameLabel.Text = $@"{tag.Offset}{str_of}{tag.Depth}";
				foreach (AttributeBinding binding in translatableAttributes)
				{
					XmlAttribute attributeNode = tag.SourceElement.GetAttributeNode(binding.ElementName);
					if (attributeNode != null)
					{
						XmlAttribute targetAttribute = tag.TargetElement.GetAttributeNode(binding.ElementName);
						binding.AttributeComparer(attributeNode, targetAttribute);
						binding.Group.Visible = true;
					}
					else
					{
						binding.Group.Visible = false;
					}
				}
				return;
			}
			languageNameLabel.Text = string.Empty;
			foreach (AttributeBinding binding in translatableAttributes)
			{
				binding.Group.Visible = false;
			}
		}
		/// <summary>
		/// Every Bind method detaches this handler while it sets editor values, so loading a node
		/// does not immediately save it back.
		/// </summary>
		void OnTreeSelectionChanged(object e, EventArgs f)
		{
			SaveNodeToDocument(elementTree.SelectedNode);
		}
		void BrowseImage(object e, EventArgs f)
		{
			imageOpenDialog.Filter = $@"{str_ImageFiles}(*.gif, *.png, *.jpeg, *.jpg, *.tiff, *.tif)|*.gif;*.png;*.jpeg;*.jpg;*.tiff;*.tif|{str_AllFiles}(*.*)|*.*";
			if (imageOpenDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			try
			{
				byte[] imageBytes = File.ReadAllBytes(imageOpenDialog.FileName);
				var bitmap = new Bitmap(new MemoryStream(imageBytes));
				// Images up to 16x16 keep their original file bytes. Larger ones are scaled so the
				// longer side becomes 16 and the aspect ratio is kept.
				if (bitmap.Width <= 16 && bitmap.Height <= 16)
				{
					iconPreview.Image = bitmap;
					iconPreview.Tag = Convert.ToBase64String(imageBytes);
					SaveNodeToDocument(elementTree.SelectedNode);
				}
				else
				{
					int iconWidth;
					int iconHeight;
					// For example, 64x32 gives 1024 < 512, which is false, so the result is 16 by
					// Round(16*32/64) = 16x8. For 20x40, 320 < 640 is true, which gives
					// Round(16*20/40) = 8 by 16.
					if (bitmap.Width * 16 < 16 * bitmap.Height)
					{
						iconWidth = (int) Math.Round(16.0 * bitmap.Width / bitmap.Height, MidpointRounding.AwayFromZero);
						iconHeight = 16;
					}
					else
					{
						iconWidth = 16;
						iconHeight = (int) Math.Round(16.0 * bitmap.Height / bitmap.Width, MidpointRounding.AwayFromZero);
					}
					var reducedBitmap = new Bitmap(iconWidth, iconHeight);
					Graphics graphics = Graphics.FromImage(reducedBitmap);
					graphics.PixelOffsetMode = PixelOffsetMode.Half;
					graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					graphics.DrawImage(bitmap, 0, 0, iconWidth, iconHeight);
					using (var memoryStream = new MemoryStream())
					{
						// Tag stores the PNG encoding of the reduced image, not the original file
						// bytes.
						reducedBitmap.Save(memoryStream, ImageFormat.Png);
						iconPreview.Image = reducedBitmap;
						iconPreview.Tag = Convert.ToBase64String(memoryStream.ToArray());
					}
					SaveNodeToDocument(elementTree.SelectedNode);
					XtraMessageBox.Show($"{str_ImageSizeReducedWarning}{iconWidth}x{iconHeight}", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Assumes a non-null node whose Tag is a NodeTag.
		/// </summary>
		void SaveNodeToDocument(TreeNode e)
		{
			XmlElement sourceElement = ((NodeTag) e.Tag).SourceElement;
			XmlElement targetElement = ((NodeTag) e.Tag).TargetElement;
			// The target is rebuilt from scratch each time, so an editor left blank removes that
			// translation. The Save methods write only non-blank or selected values.
			targetElement.Attributes.RemoveAll();
			XmlAttribute attributeNode = sourceElement.GetAttributeNode("Id");
			if (attributeNode != null)
			{
				targetElement.SetAttribute(attributeNode.Name, attributeNode.Value);
			}
			foreach (AttributeBinding binding in translatableAttributes)
			{
				if (sourceElement.HasAttribute(binding.ElementName))
				{
					binding.ElementVisitor(binding.ElementName, targetElement);
				}
			}
			// A change can alter the status of every ancestor, so status is reapplied from this
			// node up to the root.
			while (e != null)
			{
				ApplyNodeStatus(e);
				e = e.Parent;
			}
			SaveButton.Enabled = (currentLanguage.Modified = true);
			LanguageLookUp.Refresh();
		}
		void OnLanguageChanged(object e, EventArgs f)
		{
			LoadLanguageDocument();
			RefreshNodeDetails(elementTree.SelectedNode);
		}
		/// <summary>
		/// The reference document is loaded only when the checkbox is set and the combo index is
		/// above 0. In every other case it is null, and source values are used unchanged.
		/// </summary>
		void LoadLanguageDocument()
		{
			bool originalLanguageChecked = HasOriginalLangCheck.Checked;
			if (originalLanguageChecked)
			{
				if (languageCombo.SelectedIndex > 0)
				{
					string languageCode;
					try
					{
						languageCode = AppState.MainWindow.GetLanguageCode(languageCombo.SelectedIndex);
						string path = null;
						if (!currentLanguage.IsReport)
						{
							var directoryInfo = new DirectoryInfo(Path.Combine(new[]
						{
							GlobalSettings.modulesFolder,
							"Translations",
							"Modules",
							languageCode
						}));
							// Setting the field to null here has no lasting effect: GetFiles on a
							// missing directory throws DirectoryNotFoundException, and the catch
							// sets it to null again.
							if (!directoryInfo.Exists)
							{
								languageDocument = null;
							}
							// Takes the first file matching ModuleName.*.xml. If none matches,
							// path stays null and an empty document is kept, so every XPath lookup
							// finds nothing.
							var fileInfo = directoryInfo.GetFiles(currentLanguage.ModuleName + ".*.xml").FirstOrDefault();
							if (fileInfo != null)
							{
								path = fileInfo.FullName;
							}
						}
						else
						{
							string reportFileName = $"UserReports.{languageCode.ToLower()}.xml";
							// Other report modules have their name appended directly to
							// intLanguagesFolder as a string, not joined as a path segment.
							path = ((currentLanguage.ModuleName == "UserReports") ? Path.Combine(GlobalSettings.intLanguagesFolder, reportFileName) : Path.Combine(GlobalSettings.intLanguagesFolder + currentLanguage.ModuleName, reportFileName));
						}
						languageDocument = new XmlDocument();
						// With no resolver, external DTDs and entities referenced by the loaded
						// file are not fetched.
						languageDocument.XmlResolver = null;
						if (path != null)
						{
							languageDocument.Load(path);
						}
						return;
					}
					catch
					{
						languageDocument = null;
						return;
					}
				}
			}
			languageDocument = null;
		}
		/// <summary>
		/// Looks up the attribute at the same XPath in the reference document. A missing or
		/// whitespace-only value falls back to the source value.
		/// </summary>
		string ResolveAttributeText(XmlAttribute e)
		{
			if (languageDocument != null)
			{
				XmlAttribute xmlAttribute = languageDocument.SelectSingleNode(e.getAttributeXPath()) as XmlAttribute;
				if (xmlAttribute != null && !string.IsNullOrWhiteSpace(xmlAttribute.Value))
				{
					return xmlAttribute.Value;
				}
			}
			return e.Value;
		}
		string GetAttributeValueOrEmpty(XmlAttribute e)
		{
			if (e != null)
			{
				return e.Value;
			}
			return string.Empty;
		}
		void BindTranslationText(XmlAttribute e, XmlAttribute f)
		{
			sourceEdit.Text = ResolveAttributeText(e);
			nameEdit.TextChanged -= OnTreeSelectionChanged;
			nameEdit.Text = GetAttributeValueOrEmpty(f);
			nameEdit.TextChanged += OnTreeSelectionChanged;
		}
		void SaveTranslationText(string e, XmlElement f)
		{
			if (!string.IsNullOrWhiteSpace(nameEdit.Text))
			{
				f.SetAttribute(e, nameEdit.Text);
			}
		}
		void BindCaptionText(XmlAttribute e, XmlAttribute f)
		{
			hintEdit.Text = ResolveAttributeText(e);
			captionEdit.TextChanged -= OnTreeSelectionChanged;
			captionEdit.Text = GetAttributeValueOrEmpty(f);
			captionEdit.TextChanged += OnTreeSelectionChanged;
		}
		void SaveCaptionText(string e, XmlElement f)
		{
			if (!string.IsNullOrWhiteSpace(captionEdit.Text))
			{
				f.SetAttribute(e, captionEdit.Text);
			}
		}
		void BindRightToLeft(XmlAttribute e, XmlAttribute f)
		{
			int sourceRightToLeft = -1;
			int targetRightToLeft;
			if (e != null)
			{
				try
				{
					// Enum.Parse with ignoreCase accepts names or numbers. An unparseable value
					// keeps -1, which leaves the display empty.
					sourceRightToLeft = (int) Enum.Parse(typeof(RightToLeft), e.Value, true);
				}
				catch
				{
				}
			}
			if (languageDocument != null)
			{
				XmlAttribute xmlAttribute = languageDocument.SelectSingleNode(e.getAttributeXPath()) as XmlAttribute;
				if (xmlAttribute != null)
				{
					try
					{
						sourceRightToLeft = (int) Enum.Parse(typeof(RightToLeft), xmlAttribute.Value, true);
					}
					catch
					{
					}
				}
			}
			// The parsed enum value is used directly as an index into fontCombo.Items, so the
			// combo's item order must follow the RightToLeft enum order.
			fontSizeBox.Text = ((sourceRightToLeft >= 0) ? fontCombo.Items[sourceRightToLeft].ToString() : string.Empty);
			targetRightToLeft = -1;
			if (f != null)
			{
				try
				{
					targetRightToLeft = (int) Enum.Parse(typeof(RightToLeft), f.Value, true);
				}
				catch
				{
				}
			}
			fontCombo.SelectedIndexChanged -= OnTreeSelectionChanged;
			// An index of -1 clears the selection, so SaveRightToLeft then writes nothing.
			fontCombo.SelectedIndex = targetRightToLeft;
			fontCombo.SelectedIndexChanged += OnTreeSelectionChanged;
		}
		void SaveRightToLeft(string e, XmlElement f)
		{
			if (fontCombo.SelectedIndex >= 0)
			{
				f.SetAttribute(e, ((RightToLeft) fontCombo.SelectedIndex).ToString());
			}
		}
		void BindImage(XmlAttribute e, XmlAttribute f)
		{
			primaryImageBox.Image?.Dispose();
			primaryImageBox.Image = null;
			primaryImageBox.Tag = null;
			logoPreview.Image?.Dispose();
			logoPreview.Image = null;
			logoPreview.Tag = null;
			try
			{
				using (var memoryStream = new MemoryStream(Convert.FromBase64String(e.Value)))
				{
					// The bitmap is copied so it no longer depends on the stream being disposed
					// here.
					using (var bitmap = new Bitmap(memoryStream))
						primaryImageBox.Image = new Bitmap(bitmap);
					primaryImageBox.Tag = e.Value;
				}
			}
			catch
			{
			}
			// A decodable image in the reference document replaces the source preview and its
			// stored base64 value.
			if (languageDocument != null)
			{
				var xmlAttribute = languageDocument.SelectSingleNode(e.getAttributeXPath()) as XmlAttribute;
				if (xmlAttribute != null)
				{
					try
					{
						var translatedImage = new Bitmap(new MemoryStream(Convert.FromBase64String(xmlAttribute.Value)));
						primaryImageBox.Tag = xmlAttribute.Value;
						primaryImageBox.Image?.Dispose();
						primaryImageBox.Image = translatedImage;
					}
					catch
					{
					}
				}
			}
			// The target image goes into logoPreview, and its Tag holds the base64 text that
			// SaveImage writes back.
			if (f != null)
			{
				try
				{
					var targetImage = new Bitmap(new MemoryStream(Convert.FromBase64String(f.Value)));
					logoPreview.Image = targetImage;
					logoPreview.Tag = f.Value;
				}
				catch
				{
				}
			}
		}
		void SaveImage(string e, XmlElement f)
		{
			// Writes only when a target image was loaded; otherwise the attribute stays absent
			// after SaveNodeToDocument's reset.
			if (logoPreview.Tag != null)
			{
				f.SetAttribute(e, logoPreview.Tag.ToString());
			}
		}
	}
}
