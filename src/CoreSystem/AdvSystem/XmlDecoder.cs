/*
 * Builds a ViewControlRoot of playback cuts from a script file. GetDecodeExec or SetDecodeParsTxt
 * first gather the script text through XmlPreProcess, join it, and hand it to execParsing.
 * execParsing loads the text as XML and turns each Cut element into a ViewControlDataLoad whose
 * starting state depends on the cut's type attribute and on earlier cuts. parseStandard then
 * applies each child element by name, using the valueSetter family to read attributes and falling
 * back to the current value when an attribute is missing or empty. Pre- and post-processing hooks
 * are found by reflection when the decoder is constructed and are shared by every later decode.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System;
using System.Text;
using System.Reflection;
using System.Globalization;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// One instance holds the hook lists found by reflection, so the assembly scan happens at
    /// construction and each decode reuses the result; the decode methods otherwise work on the
    /// objects passed to them.
    /// </summary>
    public class XmlDecoder
    {
        public ViewControlRoot cutdata;
        private int m_importCount;
        public bool logOutEnable;
        public bool isProg = true;

        public int ProgCount = 1;
        public int ProgMax = 1;

        /// <summary>
        /// Filled by SetPrePostEvent. The pre list is handed to XmlPreProcess before parsing, and
        /// the post list is run on every cut in execParsing in the order the types were discovered.
        /// </summary>
        private List<XmlPrePostProcessBass> _xmlPreProcess = null;
        private List<XmlPrePostProcessBass> _xmlPostProcess = null;
        /// <summary>
        /// Holds at most one priority post hook. It runs after every hook in _xmlPostProcess and
        /// receives only the cut data, without the option string.
        /// </summary>
        private XmlPrePostProcessBass _xmlPostProcessPri = null;

        private static Dictionary<string, int> aix;
        /// <summary>
        /// Added to the z component of positions read from pos attributes of sprites, sprite moves
        /// and lights; camera position, rotation and camera moves use 0 instead. It is added only
        /// when pos is present, so a slot that omits pos keeps its already offset z.
        /// </summary>
        private float m_zero = 989.092f;

        /// <summary>
        /// Names accepted by the int attribute of move elements. Enum.Parse maps a name to its
        /// position here, so the stored moveMode is the ordinal (easeInQuad is 0, easeOutQuad 1,
        /// linear 21, punch 33), and reordering members changes the meaning of values already
        /// stored.
        /// </summary>
        public enum typeString
        {
            easeInQuad,
            easeOutQuad,
            easeInOutQuad,
            easeInCubic,
            easeOutCubic,
            easeInOutCubic,
            easeInQuart,
            easeOutQuart,
            easeInOutQuart,
            easeInQuint,
            easeOutQuint,
            easeInOutQuint,
            easeInSine,
            easeOutSine,
            easeInOutSine,
            easeInExpo,
            easeOutExpo,
            easeInOutExpo,
            easeInCirc,
            easeOutCirc,
            easeInOutCirc,
            linear,
            spring,
            easeInBounce,
            easeOutBounce,
            easeInOutBounce,
            easeInBack,
            easeOutBack,
            easeInOutBack,
            easeInElastic,
            easeOutElastic,
            easeInOutElastic,
            shake,
            punch,
        }

        public enum loopString
        {
            none,
            loop,
            pingPong
        }


        /// <summary>
        /// The reflection scan runs here, so each new decoder walks every type of every loaded
        /// assembly once.
        /// </summary>
        public XmlDecoder()
        {
            cutdata = new ViewControlRoot();
            SetPrePostEvent();
        }

        /// <summary>
        /// Rebuilds all three hook slots from scratch on each call. The continue statements put
        /// each type in at most one slot, checked in the order priority, pre, post. If several
        /// types carry the priority attribute, the last one enumerated replaces the earlier ones.
        /// Each match is created with Activator.CreateInstance, which needs a public parameterless
        /// constructor, and is cast to XmlPrePostProcessBass, so a tagged type of any other kind
        /// throws InvalidCastException.
        /// </summary>
        public void SetPrePostEvent()
        {
            _xmlPreProcess = new List<XmlPrePostProcessBass>();
            _xmlPostProcess = new List<XmlPrePostProcessBass>();
            _xmlPostProcessPri = null;

            // Only assemblies already loaded into the current AppDomain are seen; one loaded later
            // is not picked up until SetPrePostEvent runs again.
            Assembly[] assembly = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var asm in assembly)
            {
                foreach (Type type in asm.GetTypes())
                {
                    // Passing true also checks base classes, subject to the attribute's own
                    // inheritance setting, so a subclass of a tagged type can be registered as
                    // well.
                    if (type.GetCustomAttributes(typeof(XmlPostDecoderEventPriorityAttribute), true).Length > 0)
                    {
                        _xmlPostProcessPri = (XmlPrePostProcessBass)Activator.CreateInstance(type);
                        continue;
                    }

                    // Pre hooks are not run here; setPreDecodeTxt hands this list to XmlPreProcess
                    // for every decode.
                    if (type.GetCustomAttributes(typeof(XmlPreDecoderEventAttribute), true).Length > 0)
                    {
                        _xmlPreProcess.Add((XmlPrePostProcessBass)Activator.CreateInstance(type));
                        continue;
                    }

                    if (type.GetCustomAttributes(typeof(XmlPostDecoderEventAttribute), true).Length > 0)
                    {
                        _xmlPostProcess.Add((XmlPrePostProcessBass)Activator.CreateInstance(type));
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a fresh root for one file. fileName is first set without an extension, but
        /// execParsing overwrites it with Path.GetFileName, which keeps the extension, so
        /// scenes/intro.xml ends up as intro.xml. The root is returned even when parsing fails,
        /// holding whatever cuts were stored before the failure.
        /// </summary>
        public ViewControlRoot GetDecodeExec(string inFile, int now, int max)
        {
            ViewControlRoot stage = new ViewControlRoot();
            stage.fileName = Path.GetFileNameWithoutExtension(inFile);
            SetDecodeParsTxt(inFile, stage, now, max);
            return stage;
        }

        /// <summary>
        /// Fills outobj from the file named fn. The return value of execParsing is dropped here, so
        /// a caller can't tell a failed parse from an empty script through this method.
        /// </summary>
        public void SetDecodeParsTxt(string fn, ViewControlRoot outobj, int now, int max)
        {
            var t = setPreDecodeTxt(fn, now, max);
            StringBuilder sb = new StringBuilder();
            // Chunks are appended back to back with no separator or newline, so the XML parser
            // sees them as one continuous document.
            for (int i = 0; i < t.Count; i++)
            {
                sb.Append(t[i]);
            }
            execParsing(outobj, sb.ToString(), fn);
        }

        /// <summary>
        /// Builds a new XmlPreProcess around the pre hooks on every call and returns the list that
        /// SetImportTxt received, in whatever order text was appended to it. The false argument and
        /// now/max are passed through unchanged.
        /// </summary>
        public List<string> setPreDecodeTxt(string fn, int now, int max)
        {
            List<string> reData = new List<string>();
            List<string> pathList = new List<string>();
            m_importCount = 0;

            XmlPreProcess xmlP = new XmlPreProcess(_xmlPreProcess);
            xmlP.SetImportTxt(fn, reData, false, now, max);

            return reData;
        }


        /// <summary>
        /// Reads an attribute of a node. A missing attribute or an empty value returns the given
        /// default s; anything else is converted. bool.Parse accepts only true or false in any
        /// letter case, so enable="1" throws FormatException. int.Parse uses the current culture.
        /// Inside the cut loop such exceptions reach execParsing's catch and make the decode return
        /// null.
        /// </summary>
        public string valueSetter(string s, string tg, System.Xml.XmlNode n)
        { return (n.Attributes[tg] != null && !string.IsNullOrEmpty(n.Attributes[tg].Value)) ? n.Attributes[tg].Value : s; }
        public bool valueSetter(bool s, string tg, System.Xml.XmlNode n)
        { return (n.Attributes[tg] != null && !string.IsNullOrEmpty(n.Attributes[tg].Value)) ? bool.Parse(n.Attributes[tg].Value) : s; }
        public int valueSetter(int s, string tg, System.Xml.XmlNode n)
        { return (n.Attributes[tg] != null && !string.IsNullOrEmpty(n.Attributes[tg].Value)) ? int.Parse(n.Attributes[tg].Value) : s; }
        /// <summary>
        /// Float parsing uses the invariant culture, so a dot is the decimal separator whatever the
        /// machine's culture is.
        /// </summary>
        public float valueSetter(float s, string tg, System.Xml.XmlNode n)
        { return (n.Attributes[tg] != null && !string.IsNullOrEmpty(n.Attributes[tg].Value)) ? float.Parse(n.Attributes[tg].Value, CultureInfo.InvariantCulture) : s; }

        /// <summary>
        /// Same rules as the node overloads, but read from an attribute collection already taken
        /// from the node; parseStandard uses these for nearly every element.
        /// </summary>
        public string valueSetter(string s, string tg, System.Xml.XmlAttributeCollection xa)
        { return (xa[tg] != null && !string.IsNullOrEmpty(xa[tg].Value)) ? xa[tg].Value : s; }
        public bool valueSetter(bool s, string tg, System.Xml.XmlAttributeCollection xa)
        { return (xa[tg] != null && !string.IsNullOrEmpty(xa[tg].Value)) ? bool.Parse(xa[tg].Value) : s; }
        public int valueSetter(int s, string tg, System.Xml.XmlAttributeCollection xa)
        { return (xa[tg] != null && !string.IsNullOrEmpty(xa[tg].Value)) ? int.Parse(xa[tg].Value) : s; }
        public float valueSetter(float s, string tg, System.Xml.XmlAttributeCollection xa)
        { return (xa[tg] != null && !string.IsNullOrEmpty(xa[tg].Value)) ? float.Parse(xa[tg].Value, CultureInfo.InvariantCulture) : s; }

        /// <summary>
        /// Returns InnerText, which joins the text of all descendant nodes, or an empty string when
        /// there is none.
        /// </summary>
        public string valueSetterInner(System.Xml.XmlNode n)
        { return (n.InnerText != null && !string.IsNullOrEmpty(n.InnerText)) ? n.InnerText : string.Empty; }

        /// <summary>
        /// Builds one choice. id comes from the index in the element name, enable, label and file
        /// come from attributes with ViewSelectData's own defaults as fallback, and the displayed
        /// text is the element's inner text.
        /// </summary>
        public ViewSelectData valueSetterSelecter(System.Xml.XmlAttributeCollection nd, System.Xml.XmlNode n, int i)
        {
            ViewSelectData stage = new ViewSelectData();
            stage.id = i;
            stage.enable = valueSetter(stage.enable, "enable", nd);
            stage.jumplabel = valueSetter(stage.jumplabel, "label", nd);
            stage.jumpfile = valueSetter(stage.jumpfile, "file", nd);
            stage.text = valueSetterInner(n);
            return stage;
        }

        /// <summary>
        /// Turns the loaded XML into outobj.cuts. Two values carry state across cuts: tempdata, the
        /// data of the latest exp cut, seeds later new cuts, and over_backup, the data of the
        /// latest cut that was neither control nor select, seeds over and select cuts. Returns the
        /// last processed cut's data. Returns null when the text is not well-formed XML, when any
        /// cut throws, or when there is no Cut element.
        /// </summary>
        public ViewControlDataLoad execParsing(ViewControlRoot outobj, string inobj, string fn)
        {
            int k = 0;
            bool exp_flag = false;
            ViewControlDataLoad resetdata = null;
            ViewControlDataLoad tempdata = null;
            // Clearing here means a reused root holds only the cuts from this call; labels and
            // assets already in outobj are not touched by this line.
            outobj.cuts.Clear();

            // Index of the next stored cut. exp cuts skip its increment, so it matches positions
            // in outobj.cuts.
            int cutTag = 0;
            int cutReset = -1;
            bool setName = false;
            bool setText = false;
            // Copy of the last ordinary cut, taken before Optimization. It carries sprites, camera
            // and other state into over and select cuts.
            ViewControlDataLoad over_backup = null;
            char[] t = { ',', ';' };


            //==================================================
            // XMLロード

            outobj.fileName = Path.GetFileName(fn);
            XmlNodeList cl;
            try
            {
                XmlDocument xml = new XmlDocument();
                // A null resolver stops the document from fetching external DTDs or entities it
                // refers to.
                xml.XmlResolver = null;
                // The whole joined text is parsed at once. One malformed chunk makes Load throw
                // XmlException, and the method returns null with outobj.cuts already empty.
                xml.Load(new StringReader(inobj));
                XmlNode l = xml.DocumentElement;
                // Optional event attribute on the root element, stored as fileEvent; the root's
                // fileEvent is left unchanged when the attribute is absent.
                XmlNode e = l.Attributes["event"];
                if (e != null)
                {
                    outobj.fileEvent = e.Value;
                }
                // GetElementsByTagName finds Cut elements at any depth and in document order, so a
                // Cut nested inside another element still counts as a cut.
                cl = xml.GetElementsByTagName("Cut");
            }
            catch (XmlException)
            {
                return null;
            }

            //==================================================
            // カットの解析

            string p_type = string.Empty;
            // Any exception while handling a cut ends the whole decode with null, leaving the cuts
            // stored so far in outobj.
            for (int c = 0; c < cl.Count; c++)
            {
                try
                {
                    k = c;
                    XmlNode a = cl[c];
                    XmlAttributeCollection nd = a.Attributes;

                    // type is required. A Cut without it yields a null attribute, and the
                    // resulting NullReferenceException ends the decode with null.
                    p_type = nd["type"].Value;
                    cutReset = -1;
                    // An exp cut starts blank. Once one has been seen, exp_flag stays set for the
                    // rest of the file, so every later new cut copies the latest template stored
                    // at the end of the loop body.
                    if (p_type == "exp")
                    {
                        exp_flag = true;
                        resetdata = new ViewControlDataLoad();
                    }
                    else
                    {
                        if (p_type == "new")
                        {
                            if (exp_flag)
                            {
                                // Copies the latest exp template. For example, exp followed by two
                                // new cuts gives both new cuts the template's sprites and other
                                // lasting settings; jumps, audio, moves, window and effect are
                                // reset just below.
                                resetdata = new ViewControlDataLoad(tempdata);
                            }
                            else
                            {
                                resetdata = new ViewControlDataLoad();
                            }
                        }
                        else if (p_type == "over")
                        {
                            // Continues from the previous ordinary cut, so sprites and camera set
                            // there stay unless this cut clears or changes them. With no earlier
                            // ordinary cut it starts blank.
                            if (over_backup != null)
                            {
                                resetdata = new ViewControlDataLoad(over_backup);
                            }
                            else
                            {
                                resetdata = new ViewControlDataLoad();
                            }
                        }
                        else if (p_type == "control")
                        {
                            // Control cuts always start blank and are never copied into
                            // over_backup, so they don't change what the next over cut inherits.
                            resetdata = new ViewControlDataLoad();
                            resetdata.controlCut = true;
                        }
                        else if (p_type == "select")
                        {
                            // Select cuts build on the previous ordinary cut and skip the window
                            // and effect reset below, so the last text and window stay in place
                            // while choices are added.
                            resetdata = new ViewControlDataLoad(over_backup);
                            resetdata.select_enable = true;
                        }

                        // These per-cut attributes are read only for non-exp cuts. The copied
                        // values act as the fallback, so an over cut without mode keeps the cutTag
                        // of the cut it copied.
                        resetdata.cutTag = valueSetter(resetdata.cutTag, "mode", nd);
                        resetdata.cutLine = valueSetter(resetdata.cutLine, "cutLine", nd);
                        k = resetdata.cutLine;
                        resetdata.fileTag = valueSetter(resetdata.fileTag, "filetag", nd);
                        resetdata.subTitle = valueSetter(resetdata.subTitle, "subtitle", nd);
                    }

                    // Jump targets, audio commands and move lists are reset on every cut, copied
                    // or not, so they never carry over into the next cut by inheritance.
                    resetdata.clearJump();
                    resetdata.audio.Reset();
                    resetdata.clearMove();

                    setName = false;
                    setText = false;
                    // Window and effect settings are reset for all cuts except select cuts.
                    // window_enable has to be turned on again by a Window, WindowEnable or
                    // non-empty Text element.
                    if (!resetdata.select_enable)
                    {
                        resetdata.window.Reset();
                        resetdata.effect.Reset();
                        resetdata.window_enable = false;
                    }

                    // ChildNodes also contains text and comment nodes; their names, such as #text
                    // and #comment, match no case in parseStandard, so they are skipped.
                    XmlNodeList xn = a.ChildNodes;

                    for (int j = 0; j < xn.Count; j++)
                    {
                        // Children are applied in document order, so a later element overrides an
                        // earlier one. For example, SpriteClear_2 after Sprite_2 removes the
                        // sprite just set.
                        parseStandard(resetdata, xn[j], ref setName, ref setText);
                    }

                    // Post hooks see the cut after all children have been applied. The first array
                    // item is the Cut's option attribute or an empty string, and the second is the
                    // data object itself, not a copy.
                    foreach (XmlPrePostProcessBass item in _xmlPostProcess)
                    {
                        item.OnProcess(new object[] { valueSetter(string.Empty, "option", a), resetdata });
                    }

                    // The priority hook runs last and gets only the data, so it sees any change
                    // made by the ordinary hooks.
                    if (_xmlPostProcessPri != null)
                    {
                        _xmlPostProcessPri.OnProcess(new object[] { resetdata });
                    }

                    // An exp cut is only kept as the template. continue skips label registration,
                    // asset gathering, storage and the cutTag increment below.
                    if (p_type == "exp")
                    {
                        tempdata = new ViewControlDataLoad(resetdata);
                        continue;
                    }
                    else
                    {
                        // For non-select cuts, a name or text not set in this cut is blanked, so a
                        // copied cut never shows the previous cut's speaker or line. Select cuts
                        // keep both.
                        if (!resetdata.select_enable)
                        {
                            if (!setName)
                            {
                                resetdata.window.name = string.Empty;
                            }
                            if (!setText)
                            {
                                resetdata.window.text = string.Empty;
                            }
                        }

                        if (!string.IsNullOrEmpty(resetdata.labelname))
                        {
                            // Labels map to cutTag, the index this cut is about to take in
                            // outobj.cuts; for example, the third stored cut registers its label
                            // under 2.
                            outobj.setLabel(cutTag, resetdata.labelname);
                        }

                        // Asset references are gathered into the root from the unoptimized data,
                        // before the cut is stored.
                        resetdata.GetAssets(outobj.assets);

                        if (cutReset >= 0)
                        {
                            outobj.cuts[cutReset] = resetdata.Optimization();
                        }
                        else
                        {
                            // Only the optimized form is stored. resetdata itself stays
                            // unoptimized, and that is what over_backup copies.
                            outobj.cuts.Add(resetdata.Optimization());
                        }

                        // Control and select cuts do not update over_backup, so an over cut after
                        // them continues from the last ordinary cut.
                        if (!resetdata.controlCut && !resetdata.select_enable)
                        {
                            over_backup = new ViewControlDataLoad(resetdata);
                        }
                    }
                }
                catch (Exception)
                {
                    // The exception is discarded. Callers see only null, and outobj keeps the cuts
                    // stored before the failing one.
                    return null;
                }

                // count is refreshed after each stored cut, so it equals the number of stored cuts
                // when the loop ends normally.
                cutTag++;
                outobj.count = cutTag;

                // controlCall is zeroed on resetdata after the cut has been stored and copied. For
                // a final non-exp cut, the object returned at the end therefore has it at 0.
                resetdata.controlCall = 0;
            }

            return resetdata;
        }


        /// <summary>
        /// Applies one child element to the cut data by element name; names not listed are ignored
        /// without error. isname and istext are only ever set to true here and are never reset, so
        /// execParsing resets them for each cut.
        /// </summary>
        public void parseStandard(ViewControlDataLoad stage, XmlNode nd, ref bool isname, ref bool istext)
        {
            char[] t = { ',', ';' };
            string tx = string.Empty;
            // Inner text is read once up front. The Text and String cases use it only to test for
            // emptiness and then read InnerText again.
            string ax = valueSetterInner(nd);

            XmlAttributeCollection att = nd.Attributes;

            // Matching uses the exact element name and is case-sensitive, so sprite_0 is ignored.
            switch (nd.Name)
            {
                // Appends to fileTag rather than replacing it, so two SaveFileTag elements add the
                // marker twice.
                case "SaveFileTag":
                    stage.fileTag += "saveTagControl;";
                    break;

                case "ControlCall":
                    stage.controlCall = valueSetter(stage.controlCall, "type", att);
                    break;

                // Clears all three sprite lists and the 3D background image, but leaves camera,
                // window and effect data as they are.
                case "SpriteClearALL":
                    {
                        stage.bg3dimage.image = string.Empty;
                        stage.bgimage.Clear();
                        stage.mainimage.Clear();
                        stage.subimage.Clear();
                        break;
                    }

                case "BgSpriteClear":
                    {
                        stage.bgimage.Clear();
                        break;
                    }

                case "SpriteClear":
                    {
                        stage.mainimage.Clear();
                        break;
                    }

                case "SubSpriteClear":
                    {
                        stage.subimage.Clear();
                        break;
                    }

                // SpriteClear_n removes the main sprite with that id, if any. Clear elements exist
                // for main ids 0 to 9.
                case "SpriteClear_0":
                    {
                        ClearViewImageData(stage.mainimage, 0);
                        break;
                    }

                case "SpriteClear_1":
                    {
                        ClearViewImageData(stage.mainimage, 1);
                        break;
                    }

                case "SpriteClear_2":
                    {
                        ClearViewImageData(stage.mainimage, 2);
                        break;
                    }

                case "SpriteClear_3":
                    {
                        ClearViewImageData(stage.mainimage, 3);
                        break;
                    }

                case "SpriteClear_4":
                    {
                        ClearViewImageData(stage.mainimage, 4);
                        break;
                    }

                case "SpriteClear_5":
                    {
                        ClearViewImageData(stage.mainimage, 5);
                        break;
                    }

                case "SpriteClear_6":
                    {
                        ClearViewImageData(stage.mainimage, 6);
                        break;
                    }

                case "SpriteClear_7":
                    {
                        ClearViewImageData(stage.mainimage, 7);
                        break;
                    }

                case "SpriteClear_8":
                    {
                        ClearViewImageData(stage.mainimage, 8);
                        break;
                    }

                case "SpriteClear_9":
                    {
                        ClearViewImageData(stage.mainimage, 9);
                        break;
                    }


                // Background slots 0 to 7. A new background slot gets pivot 0.5,0.5, while main
                // sprites below get 0.5,0. The pivot is set only when the slot is created or
                // replaced by init=new, and a pivot attribute still overrides it.
                case "BgSprite_0":
                    {
                        SetViewImageData(stage.bgimage, att, 0, 0.5f, 0.5f);
                        break;
                    }

                case "BgSprite_1":
                    {
                        SetViewImageData(stage.bgimage, att, 1, 0.5f, 0.5f);
                        break;
                    }

                case "BgSprite_2":
                    {
                        SetViewImageData(stage.bgimage, att, 2, 0.5f, 0.5f);
                        break;
                    }

                case "BgSprite_3":
                    {
                        SetViewImageData(stage.bgimage, att, 3, 0.5f, 0.5f);
                        break;
                    }

                case "BgSprite_4":
                    {
                        SetViewImageData(stage.bgimage, att, 4, 0.5f, 0.5f);
                        break;
                    }

                case "BgSprite_5":
                    {
                        SetViewImageData(stage.bgimage, att, 5, 0.5f, 0.5f);
                        break;
                    }

                case "BgSprite_6":
                    {
                        SetViewImageData(stage.bgimage, att, 6, 0.5f, 0.5f);
                        break;
                    }

                case "BgSprite_7":
                    {
                        SetViewImageData(stage.bgimage, att, 7, 0.5f, 0.5f);
                        break;
                    }

                // Move elements append one move step to the slot with that id, creating an empty
                // slot if none exists. The pos z offset is m_zero, as for the sprite itself.
                case "BgSpriteM_0":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 0), att, m_zero);
                        break;
                    }

                case "BgSpriteM_1":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 1), att, m_zero);
                        break;
                    }

                case "BgSpriteM_2":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 2), att, m_zero);
                        break;
                    }

                case "BgSpriteM_3":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 3), att, m_zero);
                        break;
                    }

                case "BgSpriteM_4":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 4), att, m_zero);
                        break;
                    }

                case "BgSpriteM_5":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 5), att, m_zero);
                        break;
                    }

                case "BgSpriteM_6":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 6), att, m_zero);
                        break;
                    }

                case "BgSpriteM_7":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 7), att, m_zero);
                        break;
                    }


                // Main sprite slots 0 to 19, each created with pivot 0.5,0 when first used.
                case "Sprite_0":
                    {
                        SetViewImageData(stage.mainimage, att, 0, 0.5f, 0f);
                        break;
                    }

                case "Sprite_1":
                    {
                        SetViewImageData(stage.mainimage, att, 1, 0.5f, 0f);
                        break;
                    }
                case "Sprite_2":
                    {
                        SetViewImageData(stage.mainimage, att, 2, 0.5f, 0f);
                        break;
                    }

                case "Sprite_3":
                    {
                        SetViewImageData(stage.mainimage, att, 3, 0.5f, 0f);
                        break;
                    }

                case "Sprite_4":
                    {
                        SetViewImageData(stage.mainimage, att, 4, 0.5f, 0f);
                        break;
                    }

                case "Sprite_5":
                    {
                        SetViewImageData(stage.mainimage, att, 5, 0.5f, 0f);
                        break;
                    }

                case "Sprite_6":
                    {
                        SetViewImageData(stage.mainimage, att, 6, 0.5f, 0f);
                        break;
                    }

                case "Sprite_7":
                    {
                        SetViewImageData(stage.mainimage, att, 7, 0.5f, 0f);
                        break;
                    }

                case "Sprite_8":
                    {
                        SetViewImageData(stage.mainimage, att, 8, 0.5f, 0f);
                        break;
                    }

                case "Sprite_9":
                    {
                        SetViewImageData(stage.mainimage, att, 9, 0.5f, 0f);
                        break;
                    }

                case "Sprite_10":
                    {
                        SetViewImageData(stage.mainimage, att, 10, 0.5f, 0f);
                        break;
                    }

                case "Sprite_11":
                    {
                        SetViewImageData(stage.mainimage, att, 11, 0.5f, 0f);
                        break;
                    }

                case "Sprite_12":
                    {
                        SetViewImageData(stage.mainimage, att, 12, 0.5f, 0f);
                        break;
                    }

                case "Sprite_13":
                    {
                        SetViewImageData(stage.mainimage, att, 13, 0.5f, 0f);
                        break;
                    }

                case "Sprite_14":
                    {
                        SetViewImageData(stage.mainimage, att, 14, 0.5f, 0f);
                        break;
                    }

                case "Sprite_15":
                    {
                        SetViewImageData(stage.mainimage, att, 15, 0.5f, 0f);
                        break;
                    }

                case "Sprite_16":
                    {
                        SetViewImageData(stage.mainimage, att, 16, 0.5f, 0f);
                        break;
                    }

                case "Sprite_17":
                    {
                        SetViewImageData(stage.mainimage, att, 17, 0.5f, 0f);
                        break;
                    }

                case "Sprite_18":
                    {
                        SetViewImageData(stage.mainimage, att, 18, 0.5f, 0f);
                        break;
                    }

                case "Sprite_19":
                    {
                        SetViewImageData(stage.mainimage, att, 19, 0.5f, 0f);
                        break;
                    }

                // Move steps for main sprite slots 0 to 9.
                case "SpriteM_0":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 0), att, m_zero);
                        break;
                    }

                case "SpriteM_1":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 1), att, m_zero);
                        break;
                    }

                case "SpriteM_2":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 2), att, m_zero);
                        break;
                    }

                case "SpriteM_3":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 3), att, m_zero);
                        break;
                    }

                case "SpriteM_4":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 4), att, m_zero);
                        break;
                    }

                case "SpriteM_5":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 5), att, m_zero);
                        break;
                    }

                case "SpriteM_6":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 6), att, m_zero);
                        break;
                    }

                case "SpriteM_7":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 7), att, m_zero);
                        break;
                    }

                case "SpriteM_8":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 8), att, m_zero);
                        break;
                    }

                case "SpriteM_9":
                    {
                        getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 9), att, m_zero);
                        break;
                    }


                // Sub sprite slots 0 to 9, with a centered pivot like backgrounds; they have no
                // move elements.
                case "SubSprite_0":
                    {
                        SetViewImageData(stage.subimage, att, 0, 0.5f, 0.5f);
                        break;
                    }

                case "SubSprite_1":
                    {
                        SetViewImageData(stage.subimage, att, 1, 0.5f, 0.5f);
                        break;
                    }

                case "SubSprite_2":
                    {
                        SetViewImageData(stage.subimage, att, 2, 0.5f, 0.5f);
                        break;
                    }

                case "SubSprite_3":
                    {
                        SetViewImageData(stage.subimage, att, 3, 0.5f, 0.5f);
                        break;
                    }

                case "SubSprite_4":
                    {
                        SetViewImageData(stage.subimage, att, 4, 0.5f, 0.5f);
                        break;
                    }

                case "SubSprite_5":
                    {
                        SetViewImageData(stage.subimage, att, 5, 0.5f, 0.5f);
                        break;
                    }

                case "SubSprite_6":
                    {
                        SetViewImageData(stage.subimage, att, 6, 0.5f, 0.5f);
                        break;
                    }

                case "SubSprite_7":
                    {
                        SetViewImageData(stage.subimage, att, 7, 0.5f, 0.5f);
                        break;
                    }

                case "SubSprite_8":
                    {
                        SetViewImageData(stage.subimage, att, 8, 0.5f, 0.5f);
                        break;
                    }

                case "SubSprite_9":
                    {
                        SetViewImageData(stage.subimage, att, 9, 0.5f, 0.5f);
                        break;
                    }


                // Camera position and rotation use a z offset of 0, unlike sprites. Omitted
                // attributes keep the camera values inherited from the copied cut.
                case "CameraPos":
                    {
                        stage.camrrapos.transform.position = valueSetterVecA(stage.camrrapos.transform.position, "pos", att, 0f);
                        stage.camrrapos.transform.rotation = valueSetterVecA(stage.camrrapos.transform.rotation, "rot", att, 0f);
                        break;
                    }

                case "CameraPosM":
                    {
                        // Camera moves are appended to camrrapos's move list with no z offset.
                        getAvgViewImageMoveData(stage.camrrapos, att, 0f);
                        break;
                    }

                case "FollowCamera":
                    {
                        stage.followCamera = valueSetter(stage.followCamera, "enable", att);
                        break;
                    }

                // Every attribute falls back to a fixed default rather than the previous value:
                // time 1, delay 0, alpha 1, type 0 and white color. A FixImage with only file
                // therefore resets all the others.
                case "FixImage":
                    {
                        stage.effect.fix_enable = true;
                        stage.effect.fix_image = valueSetter(string.Empty, "file", att);
                        stage.effect.fix_mask = valueSetter(string.Empty, "mask", att);
                        stage.effect.fix_type = valueSetter(0, "type", att);
                        stage.effect.fix_time = valueSetter((float)1, "time", att);
                        stage.effect.fix_delay = valueSetter((float)0, "delay", att);
                        stage.effect.fix_alpha = valueSetter(1, "alpha", att);
                        stage.effect.fix_color = valueSetterColorA(ColorSerializer.white, "color", att);
                        break;
                    }

                // Turns the face image on even when no file attribute is given; add0 and add1 fill
                // the two extra image slots.
                case "FaceImage":
                    {
                        stage.window.faceimage_enable = true;
                        stage.window.face.image = valueSetter(stage.window.face.image, "file", att);
                        stage.window.face.addimage[0] = valueSetter(stage.window.face.addimage[0], "add0", att);
                        stage.window.face.addimage[1] = valueSetter(stage.window.face.addimage[1], "add1", att);
                        stage.window.face.transform.position = valueSetterVecA(stage.window.face.transform.position, "pos", att, 0f);
                        stage.window.face.transform.rotation = valueSetterVecA(stage.window.face.transform.rotation, "rot", att, 0f);
                        stage.window.face.transform.scale = valueSetterVecA(stage.window.face.transform.scale, "scale", att, 0f);
                        stage.window.face.pivot = valueSetterVec2dA(stage.window.face.pivot, "pivot", att);
                        break;
                    }

                // The default attribute is read, and whether or not it is present, file and enable
                // are applied over the current values.
                case "Window":
                    {
                        string o = valueSetter(string.Empty, "default", att);
                        if (string.IsNullOrEmpty(o))
                        {
                            stage.window.windowimage = valueSetter(stage.window.windowimage, "file", att);
                            stage.window_enable = valueSetter(stage.window_enable, "enable", att);
                        }
                        else
                        {
                            stage.window.windowimage = valueSetter(stage.window.windowimage, "file", att);
                            stage.window_enable = valueSetter(stage.window_enable, "enable", att);
                        }
                        break;
                    }

                case "WindowImage":
                    {
                        stage.window.windowimage = valueSetter(stage.window.windowimage, "file", att);
                        break;
                    }

                case "WindowEnable":
                    {
                        stage.window_enable = valueSetter(stage.window_enable, "enable", att);
                        break;
                    }

                // The name comes from the inner text. An empty Name element clears the name
                // without marking it as set, so execParsing blanks it again afterwards.
                case "Name":
                    {
                        stage.window.name = ax;
                        if (!string.IsNullOrEmpty(stage.window.name))
                        {
                            isname = true;
                        }
                        break;
                    }

                // The name attribute always overwrites window.name and defaults to empty. A Text
                // without name after a Name element therefore erases that name while isname stays
                // true.
                case "Text":
                    {
                        stage.window.name = valueSetter(string.Empty, "name", att);
                        if (!string.IsNullOrEmpty(stage.window.name))
                        {
                            isname = true;
                        }
                        // Voice file and channel are also reset on each Text element, with channel
                        // -1 when absent. The voice tag is the speaker name just read.
                        stage.audio.voice.file = valueSetter(string.Empty, "voice", att);
                        stage.audio.voice.channel = valueSetter(-1, "channel", att);
                        stage.audio.voice.tag = stage.window.name;

                        stage.window.windowimage = valueSetter(stage.window.windowimage, "window", att);
                        stage.window.face.image = valueSetter(stage.window.face.image, "facefile", att);
                        stage.window.face.addimage[0] = valueSetter(stage.window.face.addimage[0], "faceadd0", att);
                        stage.window.face.addimage[1] = valueSetter(stage.window.face.addimage[1], "faceadd1", att);

                        // The face is switched on when any of the three face images is non-empty,
                        // including values left by earlier elements; this code never switches it
                        // off.
                        if (!string.IsNullOrEmpty(stage.window.face.image)
                            || !string.IsNullOrEmpty(stage.window.face.addimage[0])
                            || !string.IsNullOrEmpty(stage.window.face.addimage[1]))
                        {
                            stage.window.faceimage_enable = true;
                        }
                        stage.window.face.transform.position = valueSetterVecA(stage.window.face.transform.position, "facepos", att, 0f);
                        stage.window.face.transform.rotation = valueSetterVecA(stage.window.face.transform.rotation, "facerot", att, 0f);
                        stage.window.face.transform.scale = valueSetterVecA(stage.window.face.transform.scale, "facescale", att, 0f);

                        stage.window.face.pivot = valueSetterVec2dA(stage.window.face.pivot, "facepivot", att);

                        // Only non-empty text enables the window and counts as text. Trailing
                        // commas and semicolons are stripped but whitespace is not, so Hello,;
                        // becomes Hello, while Hello; followed by a newline is kept as it is.
                        tx = ax;
                        if (!string.IsNullOrEmpty(tx))
                        {
                            stage.window_enable = true;
                            tx = nd.InnerText;
                            tx = tx.TrimEnd(t);
                            istext = true;
                            stage.window.text = tx;
                        }

                        // option defaults to empty on every Text element.
                        stage.window.option = valueSetter(string.Empty, "option", att);

                        break;
                    }

                // String0 to String2 trim whitespace first and then commas and semicolons. For
                // example, "Hi,; " becomes Hi, while "Hi ;" becomes "Hi " because the space sits
                // before the semicolon. An empty element leaves the slot unchanged.
                case "String0":
                    {
                        tx = ax;
                        if (!string.IsNullOrEmpty(tx))
                        {
                            tx = nd.InnerText.TrimEnd();
                            tx = tx.TrimEnd(t);
                            stage.window.str[0] = tx;
                        }
                        break;
                    }

                case "String1":
                    {
                        tx = ax;
                        if (!string.IsNullOrEmpty(tx))
                        {
                            tx = nd.InnerText.TrimEnd();
                            tx = tx.TrimEnd(t);
                            stage.window.str[1] = tx;
                        }
                        break;
                    }

                case "String2":
                    {
                        tx = ax;
                        if (!string.IsNullOrEmpty(tx))
                        {
                            tx = nd.InnerText.TrimEnd();
                            tx = tx.TrimEnd(t);
                            stage.window.str[2] = tx;
                        }
                        break;
                    }

                // Sets the transition flag and reads mask, time and type. Each falls back to the
                // current effect values, which were reset at the start of the cut unless it is a
                // select cut.
                case "Trans":
                    {
                        stage.effect.transfx_enabled = true;
                        stage.effect.transfx_mask = valueSetter(stage.effect.transfx_mask, "mask", att);
                        stage.effect.transfx_time = valueSetter(stage.effect.transfx_time, "time", att);
                        stage.effect.transfx_type = valueSetter(stage.effect.transfx_type, "type", att);
                        break;
                    }

                case "TransTime":
                    {
                        stage.effect.transfx_time = valueSetter(stage.effect.transfx_time, "time", att);
                        break;
                    }

                case "TransImage":
                    {
                        stage.effect.fixeffect = valueSetter(stage.effect.fixeffect, "file", att);
                        break;
                    }

                // Here default is read from the node. Whether or not it is present, enable, type,
                // time, speed, transform and color are read with the current values as fallback.
                case "Effects":
                    {
                        string k = valueSetter(string.Empty, "default", nd);
                        if (string.IsNullOrEmpty(k))
                        {
                            stage.effect.fixdis_enabled = valueSetter(stage.effect.fixdis_enabled, "enable", att);
                            stage.effect.fixdis_type = valueSetter(stage.effect.fixdis_type, "type", att);
                            stage.effect.fixdis_time = valueSetter(stage.effect.fixdis_time, "time", att);
                            stage.effect.fixdis_speed = valueSetter(stage.effect.fixdis_speed, "speed", att);

                            stage.effect.fixdis_trans.position = valueSetterVecA(stage.effect.fixdis_trans.position, "pos", att, 0f);
                            stage.effect.fixdis_trans.rotation = valueSetterVecA(stage.effect.fixdis_trans.rotation, "rot", att, 0f);
                            stage.effect.fixdis_trans.scale = valueSetterVecA(stage.effect.fixdis_trans.scale, "scale", att, 0f);
                            stage.effect.fixdis_color = valueSetterColorA(stage.effect.fixdis_color, "color", att);
                        }
                        else
                        {
                            stage.effect.fixdis_enabled = valueSetter(stage.effect.fixdis_enabled, "enable", att);
                            stage.effect.fixdis_type = valueSetter(stage.effect.fixdis_type, "type", att);
                            stage.effect.fixdis_time = valueSetter(stage.effect.fixdis_time, "time", att);
                            stage.effect.fixdis_speed = valueSetter(stage.effect.fixdis_speed, "speed", att);

                            stage.effect.fixdis_trans.position = valueSetterVecA(stage.effect.fixdis_trans.position, "pos", att, 0f);
                            stage.effect.fixdis_trans.rotation = valueSetterVecA(stage.effect.fixdis_trans.rotation, "rot", att, 0f);
                            stage.effect.fixdis_trans.scale = valueSetterVecA(stage.effect.fixdis_trans.scale, "scale", att, 0f);
                            stage.effect.fixdis_color = valueSetterColorA(stage.effect.fixdis_color, "color", att);
                        }
                        break;
                    }

                // Particles follow the same pattern: enable, type and time are read with the
                // current values as fallback.
                case "Particles":
                    {
                        string ks = valueSetter(string.Empty, "default", nd);
                        if (string.IsNullOrEmpty(ks))
                        {
                            stage.effect.particle_enabled = valueSetter(stage.effect.particle_enabled, "enable", att);
                            stage.effect.particle_type = valueSetter(stage.effect.particle_type, "type", att);
                            stage.effect.particle_time = valueSetter(stage.effect.particle_time, "time", att);
                        }
                        else
                        {
                            stage.effect.particle_enabled = valueSetter(stage.effect.particle_enabled, "enable", att);
                            stage.effect.particle_type = valueSetter(stage.effect.particle_type, "type", att);
                            stage.effect.particle_time = valueSetter(stage.effect.particle_time, "time", att);
                        }
                        break;
                    }

                // execParsing registers this label under the cut's index once the cut is stored.
                case "LabelName":
                    {
                        stage.labelname = valueSetter(stage.labelname, "name", att);
                        break;
                    }

                case "JumpLabel":
                    {
                        stage.jumplabel = valueSetter(stage.jumplabel, "name", att);
                        break;
                    }

                case "JumpFile":
                    {
                        stage.jumpfile = valueSetter(stage.jumpfile, "name", att);
                        break;
                    }

                case "JumpOption":
                    {
                        stage.jumpOtption = valueSetter(stage.jumpOtption, "name", att);
                        break;
                    }

                // Options come from the inner text split on commas, with empty entries kept, so
                // a,,b gives three options. An empty element leaves earlier options in place.
                // returnType is always false here.
                case "PreEventTxt":
                    {
                        stage.preEvent.func = valueSetter(stage.preEvent.func, "func", att);
                        if (!string.IsNullOrEmpty(nd.InnerText))
                        {
                            stage.preEvent.option = new List<string>(nd.InnerText.Split(','));
                        }
                        stage.preEvent.returnType = false;
                        break;
                    }

                // arg and label are read from the node. A non-empty label switches returnType on,
                // splits the labels on commas like the options, and reads test. Without label,
                // returnType is false and testMode keeps its value.
                case "PreEvent":
                    {
                        stage.preEvent.func = valueSetter(stage.preEvent.func, "func", att);
                        tx = valueSetter(string.Empty, "arg", nd);
                        if (!string.IsNullOrEmpty(tx))
                        {
                            stage.preEvent.option = new List<string>(tx.Split(','));
                        }
                        tx = valueSetter(string.Empty, "label", nd);
                        if (!string.IsNullOrEmpty(tx))
                        {
                            stage.preEvent.returnType = true;
                            stage.preEvent.label = new List<string>(tx.Split(','));
                            stage.preEvent.testMode = valueSetter(stage.preEvent.testMode, "test", att);
                        }
                        else
                        {
                            stage.preEvent.returnType = false;
                        }
                        break;
                    }

                // Works like PreEvent without labels: arg is split into options, returnType is
                // false, and test is always read.
                case "SelectEvent":
                    {
                        stage.preEvent.func = valueSetter(stage.preEvent.func, "func", att);
                        tx = valueSetter(string.Empty, "arg", att);
                        if (!string.IsNullOrEmpty(tx))
                        {
                            stage.preEvent.option = new List<string>(tx.Split(','));
                        }
                        stage.preEvent.returnType = false;
                        stage.preEvent.testMode = valueSetter(stage.preEvent.testMode, "test", att);
                        break;
                    }

                // PreWait and PostWait keep the current value when time is missing.
                case "PreWait":
                    {
                        stage.preWait = valueSetter(stage.preWait, "time", att);
                        break;
                    }

                case "PostWait":
                    {
                        stage.postWait = valueSetter(stage.postWait, "time", att);
                        break;
                    }

                // Clears BGM, atoms and background voice and raises both stop flags;
                // AudioStopWoBgm below does the same but keeps the BGM.
                case "AudioStop":
                    {
                        stage.audio.bgm.Clear();
                        stage.audio.atoms.Clear();
                        stage.audio.voiceback.Clear();
                        stage.audio.soundstop = true;
                        stage.audio.voicestop = true;
                        break;
                    }

                case "AudioStopWoBgm":
                    {
                        stage.audio.atoms.Clear();
                        stage.audio.voiceback.Clear();
                        stage.audio.soundstop = true;
                        stage.audio.voicestop = true;
                        break;
                    }

                // Bgm resets restor to false unless it is given and sets delay to 0, so a BgmStop
                // time set earlier in the same cut is dropped.
                case "Bgm":
                    {
                        stage.audio.bgm.file = valueSetter(stage.audio.bgm.file, "file", att);
                        stage.audio.bgm.restor = valueSetter(false, "restor", att);
                        stage.audio.bgm.delay = 0f;
                        break;
                    }

                // Clears the BGM and then stores the time attribute in delay, defaulting to 0.
                case "BgmStop":
                    {
                        stage.audio.bgm.Clear();
                        stage.audio.bgm.delay = valueSetter(0f, "time", att);
                        break;
                    }


                // Each Sound element appends a new entry in document order. The number in the
                // element name is not stored, so entries keep document order rather than numbered
                // order.
                case "Sound_0":
                    {
                        SetSoundData(stage.audio.sound, att);
                        break;
                    }

                case "Sound_1":
                    {
                        SetSoundData(stage.audio.sound, att);
                        break;
                    }

                case "Sound_2":
                    {
                        SetSoundData(stage.audio.sound, att);
                        break;
                    }

                case "Sound_3":
                    {
                        SetSoundData(stage.audio.sound, att);
                        break;
                    }

                case "Sound_4":
                    {
                        SetSoundData(stage.audio.sound, att);
                        break;
                    }

                case "SoundStop":
                    {
                        stage.audio.soundstop = true;
                        break;
                    }

                case "SystemSound":
                    {
                        stage.audio.systemsound.file = valueSetter(stage.audio.systemsound.file, "file", att);
                        break;
                    }

                case "Atoms":
                    {
                        stage.audio.atoms.file = valueSetter(stage.audio.atoms.file, "file", att);
                        break;
                    }

                case "AtomsStop":
                    {
                        stage.audio.atoms.Clear();
                        break;
                    }

                case "Voice":
                    {
                        stage.audio.voice.file = valueSetter(stage.audio.voice.file, "file", att);
                        stage.audio.voice.tag = valueSetter(stage.audio.voice.tag, "name", att);
                        stage.audio.voice.channel = valueSetter(stage.audio.voice.channel, "channel", att);
                        break;
                    }

                case "VoiceStop":
                    {
                        stage.audio.voicestop = true;
                        break;
                    }

                case "BackVoice":
                    {
                        stage.audio.voiceback.file = valueSetter(stage.audio.voiceback.file, "file", att);
                        stage.audio.voiceback.tag = valueSetter(stage.audio.voiceback.tag, "name", att);
                        break;
                    }

                case "BackVoiceStop":
                    {
                        stage.audio.voiceback.Clear();
                        break;
                    }

                // Camera effect elements read enable and values with the current settings as
                // fallback; CameraFxReset calls Reset on the whole camera effect group.
                case "CameraFxEnable":
                    {
                        stage.effect.cam_efx.enable = valueSetter(stage.effect.cam_efx.enable, "enable", att);
                        break;
                    }

                case "CameraFxReset":
                    {
                        stage.effect.cam_efx.Reset();
                        break;
                    }

                case "Camfx_blur":
                    {
                        stage.effect.cam_efx.blur.enable = valueSetter(stage.effect.cam_efx.blur.enable, "enable", att);
                        stage.effect.cam_efx.blur.value0 = valueSetter(stage.effect.cam_efx.blur.value0, "value0", att);
                        break;
                    }

                case "Camfx_gray":
                    {
                        stage.effect.cam_efx.gray.enable = valueSetter(stage.effect.cam_efx.gray.enable, "enable", att);
                        stage.effect.cam_efx.gray.value0 = valueSetter(stage.effect.cam_efx.gray.value0, "value0", att);
                        break;
                    }

                case "Camfx_sepia":
                    {
                        stage.effect.cam_efx.sepia.enable = valueSetter(stage.effect.cam_efx.sepia.enable, "enable", att);
                        break;
                    }

                case "Camfx_nega":
                    {
                        stage.effect.cam_efx.nega.enable = valueSetter(stage.effect.cam_efx.nega.enable, "enable", att);
                        break;
                    }

                case "Camfx_glow":
                    {
                        stage.effect.cam_efx.glow.enable = valueSetter(stage.effect.cam_efx.glow.enable, "enable", att);
                        stage.effect.cam_efx.glow.value0 = valueSetter(stage.effect.cam_efx.glow.value0, "value0", att);
                        break;
                    }

                case "Camfx_sunshafts":
                    {
                        stage.effect.cam_efx.sunshafts.enable = valueSetter(stage.effect.cam_efx.sunshafts.enable, "enable", att);
                        stage.effect.cam_efx.sunshafts.value0 = valueSetter(stage.effect.cam_efx.sunshafts.value0, "value0", att);
                        stage.effect.cam_efx.sunshafts.value1 = valueSetter(stage.effect.cam_efx.sunshafts.value1, "value1", att);
                        break;
                    }

                // Face effect elements follow the camera effect pattern but write to
                // window.faceeffect.
                case "FaceFxEnable":
                    {
                        stage.window.faceeffect.enable = valueSetter(stage.window.faceeffect.enable, "enable", att);
                        break;
                    }

                case "FaceFxCaneraSync":
                    {
                        stage.window.faceeffect.sync = valueSetter(stage.window.faceeffect.sync, "enable", att);
                        break;
                    }

                case "FaceFxReset":
                    {
                        stage.window.faceeffect.Reset();
                        break;
                    }

                case "Facefx_blur":
                    {
                        stage.window.faceeffect.blur.enable = valueSetter(stage.window.faceeffect.blur.enable, "enable", att);
                        stage.window.faceeffect.blur.value0 = valueSetter(stage.window.faceeffect.blur.value0, "value0", att);
                        break;
                    }

                case "Facefx_gray":
                    {
                        stage.window.faceeffect.gray.enable = valueSetter(stage.window.faceeffect.gray.enable, "enable", att);
                        stage.window.faceeffect.gray.value0 = valueSetter(stage.window.faceeffect.gray.value0, "value0", att);
                        break;
                    }

                case "Facefx_sepia":
                    {
                        stage.window.faceeffect.sepia.enable = valueSetter(stage.window.faceeffect.sepia.enable, "enable", att);
                        break;
                    }

                case "Facefx_nega":
                    {
                        stage.window.faceeffect.nega.enable = valueSetter(stage.window.faceeffect.nega.enable, "enable", att);
                        break;
                    }

                // Select_n appends a choice with id n. Entries are added in document order, and
                // repeated ids are not merged.
                case "Select_0":
                    {
                        stage.select.Add(valueSetterSelecter(att, nd, 0));
                        break;
                    }

                case "Select_1":
                    {
                        stage.select.Add(valueSetterSelecter(att, nd, 1));
                        break;
                    }

                case "Select_2":
                    {
                        stage.select.Add(valueSetterSelecter(att, nd, 2));
                        break;
                    }

                case "Select_3":
                    {
                        stage.select.Add(valueSetterSelecter(att, nd, 3));
                        break;
                    }

                case "Select_4":
                    {
                        stage.select.Add(valueSetterSelecter(att, nd, 4));
                        break;
                    }

                case "Select_5":
                    {
                        stage.select.Add(valueSetterSelecter(att, nd, 5));
                        break;
                    }

                case "Select_6":
                    {
                        stage.select.Add(valueSetterSelecter(att, nd, 6));
                        break;
                    }
            }
        }



        /// <summary>
        /// Returns the entry with id n, creating and appending an empty one when it is missing; -1
        /// returns null without touching the list. Move elements use it, so a move can come before
        /// its sprite within a cut.
        /// </summary>
        public ViewImageData searchViewImageData(List<ViewImageData> d, int n)
        {
            if (n == -1)
                return null;

            ViewImageData k = d.Find((a) => { return a.id == n; });
            if (k == null)
            {
                k = new ViewImageData();
                k.id = n;
                d.Add(k);
            }
            return k;
        }

        /// <summary>
        /// Removes the first entry with id n; a missing id does nothing.
        /// </summary>
        public void ClearViewImageData(List<ViewImageData> d, int n)
        {
            ViewImageData k = d.Find((a) => { return a.id == n; });
            if (k != null)
            {
                d.Remove(k);
            }
        }

        /// <summary>
        /// Finds or creates the slot with id n. The init attribute is applied only when the slot
        /// already existed, and then all image attributes are read into the slot.
        /// </summary>
        public void SetViewImageData(List<ViewImageData> d, XmlAttributeCollection nd, int n, float pw, float ph)
        {
            ViewImageData stage = d.Find((a) => { return a.id == n; });
            if (stage == null)
            {
                stage = new ViewImageData();
                stage.pivot.x = pw;
                stage.pivot.y = ph;
                stage.id = n;
                d.Add(stage);
            }
            else if (nd["init"] != null)
            {
                // The replacement is written to the same list position, so the slot keeps its
                // place in the list.
                int idx = d.IndexOf(stage);
                string iv = nd["init"].Value;
                // init=new replaces the existing slot with a blank one carrying the default pivot,
                // dropping its earlier image and moves.
                if (iv == "new")
                {
                    stage = new ViewImageData();
                    stage.pivot.x = pw;
                    stage.pivot.y = ph;
                    stage.id = n;
                }
                else
                {
                    // Any other init value is an id to copy from. For example, Sprite_3 init=1
                    // makes slot 3 a copy of slot 1 with id 3. A non-numeric value makes int.Parse
                    // throw.
                    ViewImageData kh = d.Find((a) => { return a.id == int.Parse(iv); });
                    stage = new ViewImageData(kh);
                    stage.id = n;
                }
                d[idx] = stage;
            }
            // Attributes are applied last, so they override whatever the init step produced.
            getAvgViewImageData(stage, nd);
        }

        /// <summary>
        /// Each call creates a new entry whose file and delay fall back to a fresh ValueData's
        /// defaults.
        /// </summary>
        public void SetSoundData(List<ViewAudioData.ValueData> d, XmlAttributeCollection nd)
        {
            ViewAudioData.ValueData stage = new ViewAudioData.ValueData();

            stage.file = valueSetter(stage.file, "file", nd);
            stage.delay = valueSetter(stage.delay, "delay", nd);

            d.Add(stage);
        }

        /// <summary>
        /// A missing val attribute disables the light without touching its other fields. Otherwise
        /// the light is enabled, and intensity, pos (with the m_zero z offset), color, rot, range
        /// and angle are read over the current values.
        /// </summary>
        public void getavgViewLightData(ViewLightData.ValueData d, XmlAttributeCollection nd)
        {
            if (nd["val"] == null)
            {
                d.enable = false;
            }
            else
            {
                d.enable = true;
                d.intensity = valueSetter(d.intensity, "val", nd);
                d.position = valueSetterVecA(d.position, "pos", nd, m_zero);
                d.color = valueSetterColorA(d.color, "color", nd);
                d.rotation = valueSetterVecA(d.rotation, "rot", nd, 0f);
                d.range = valueSetter(d.range, "range", nd);
                d.angle = valueSetter(d.angle, "angle", nd);
            }
        }

        /// <summary>
        /// Always returns 20 slots. The first entries of t, up to 20, are copied and the rest are
        /// null; for example, 3 inputs fill slots 0 to 2 and leave 3 to 19 null. Inputs past the
        /// 20th are dropped.
        /// </summary>
        public string[] getDataStringArray(string[] t)
        {
            string[] n = new string[20];
            for (int i = 0; i < 20; i++)
            {
                if (i < t.Length) n[i] = t[i];
                else n[i] = null;
            }
            return n;
        }

        /// <summary>
        /// True for a non-empty string other than the markers null and *.
        /// </summary>
        private bool checkSplitText(string s)
        {
            return (!string.IsNullOrEmpty(s) && s != "null" && s != "*");
        }

        //-------------------
        public Vector2Serialize valueSetterVec2dA(Vector2Serialize d, string tg, XmlAttributeCollection nd)
        {
            // Reads AxB into a copy of d. Parts beyond the second are ignored, and a single part
            // throws IndexOutOfRangeException.
            Vector2Serialize n = new Vector2Serialize(d);
            if (nd[tg] != null && !string.IsNullOrEmpty(nd[tg].Value))
            {
                float[] s = getXparse(nd[tg].Value);
                n.x = s[0];
                n.y = s[1];
            }
            return n;
        }

        /// <summary>
        /// Reads AxBxC into a copy of d and adds x to the third part; for example, pos=1x2x3 with
        /// offset 0 gives 1,2,3. Fewer than three parts throw. Values may be negative, since only
        /// the letter x separates them.
        /// </summary>
        public Vector3Serialize valueSetterVecA(Vector3Serialize d, string tg, XmlAttributeCollection nd, float x)
        {
            Vector3Serialize n = new Vector3Serialize(d);
            if (nd[tg] != null && !string.IsNullOrEmpty(nd[tg].Value))
            {
                float[] s = getXparse(nd[tg].Value);
                n.x = s[0];
                n.y = s[1];
                n.z = s[2] + x;
            }
            return n;
        }

        /// <summary>
        /// Reads a scale. A third part of exactly 0 switches to a scale computed from z; otherwise
        /// the three parts are used as given.
        /// </summary>
        public Vector3Serialize valueSetterVecScaleA(Vector3Serialize d, string tg, XmlAttributeCollection nd, float z)
        {
            Vector3Serialize n = new Vector3Serialize(d);
            if (nd[tg] != null && !string.IsNullOrEmpty(nd[tg].Value))
            {
                float[] s = getXparse(nd[tg].Value);
                // スケール固定 ピクセルパーフェクトや等倍拡大縮小用
                if (s[2] == 0)
                {
                    // k is 2*z*tan(20°), so z=10 gives k of about 7.279. Since 1.7777778 is
                    // 1280/720, x = k*1.7777778/1280 equals y = k/720, about 0.01011 for z=10.
                    float k = 2f * z * UnityEngine.Mathf.Tan(20f * UnityEngine.Mathf.Deg2Rad);
                    float c = k * 1.7777778f;
                    n.x = c / 1280f;
                    n.y = k / 720f;
                    n.z = 1f;
                    // In this mode only the signs of the first two parts are used, so -1x1x0 gives
                    // the same size with x negated; z is always 1.
                    if (s[0] < 0) n.x *= -1;
                    if (s[1] < 0) n.y *= -1;
                }
                else
                {
                    n.x = s[0];
                    n.y = s[1];
                    n.z = s[2];
                }
            }
            return n;
        }

        /// <summary>
        /// Reads RxGxB or RxGxBxA, with alpha 1 when only three parts are given; for example,
        /// 1x0.5x0 gives r 1, g 0.5, b 0, a 1. Values are not clamped.
        /// </summary>
        public ColorSerializer valueSetterColorA(ColorSerializer d, string tg, XmlAttributeCollection nd)
        {
            ColorSerializer n = new ColorSerializer(d);
            if (nd[tg] != null && !string.IsNullOrEmpty(nd[tg].Value))
            {
                float[] s = getXparse(nd[tg].Value);
                n.r = s[0];
                n.g = s[1];
                n.b = s[2];
                n.a = (s.Length > 3) ? s[3] : 1f;
            }
            return n;
        }

        /// <summary>
        /// Applies sprite attributes to d. A file attribute, when present, sets the image and
        /// enables the sprite only if it is non-empty, but an explicit enable attribute read at the
        /// end overrides that.
        /// </summary>
        public void getAvgViewImageData(ViewImageData d, XmlAttributeCollection nd)
        {
            if (nd["file"] != null)
            {
                d.image = (nd["file"].Value);
                d.enable = (!string.IsNullOrEmpty(d.image));
            }

            // Position must be read before scale, because a computed scale uses the z just
            // produced, offset included. For example, pos 0x0x10 gives z 999.092, and scale 1x1x0
            // then gives about 1.0101 on x and y.
            d.transform.position = valueSetterVecA(d.transform.position, "pos", nd, m_zero);
            d.transform.rotation = valueSetterVecA(d.transform.rotation, "rot", nd, 0f);
            d.transform.scale = valueSetterVecScaleA(d.transform.scale, "scale", nd, d.transform.position.z);

            d.color = valueSetterColorA(d.color, "color", nd);
            d.bill = valueSetter(d.bill, "bill", nd);
            d.addimage[0] = valueSetter(d.addimage[0], "add0", nd);
            d.addimage[1] = valueSetter(d.addimage[1], "add1", nd);
            d.abs = valueSetter(d.abs, "abs", nd);
            d.pivot = valueSetterVec2dA(d.pivot, "pivot", nd);
            d.flip = valueSetter(d.flip, "flip", nd);
            d.tag = valueSetter(d.tag, "name", nd);
            d.enable = valueSetter(d.enable, "enable", nd);
        }

        /// <summary>
        /// Appends one move step to m and returns m. The step starts as a fresh ViewImageMoveData,
        /// so attributes that are not given keep that type's defaults, not the sprite's current
        /// state.
        /// </summary>
        public ViewImageData getAvgViewImageMoveData(ViewImageData m, XmlAttributeCollection nd, float ex)
        {
            float[] ub;
            ViewImageMoveData d = new ViewImageMoveData();

            // int names an easing from typeString. Matching is case-sensitive, so easeinquad is
            // not recognized, and any unknown name falls back to easeOutQuad. Without int, the
            // mode stays at the ViewImageMoveData default.
            if (nd["int"] != null)
            {
                string yy = nd["int"].Value;
                try
                {
                    d.moveMode = (int)Enum.Parse(typeof(typeString), yy, false);
                }
                catch
                {
                    d.moveMode = (int)typeString.easeOutQuad;
                }
            }
            // ex is added to pos z: m_zero for sprites, 0 for the camera. The scale uses the
            // step's own z, as in getAvgViewImageData.
            d.transform.position = valueSetterVecA(d.transform.position, "pos", nd, ex);
            d.transform.rotation = valueSetterVecA(d.transform.rotation, "rot", nd, 0f);
            d.transform.scale = valueSetterVecScaleA(d.transform.scale, "scale", nd, d.transform.position.z);

            d.color = valueSetterColorA(d.color, "color", nd);

            // Time, delay, loop and next fall back to the step's defaults, each parsed by the
            // valueSetter overload that matches its declared type.
            d.moveTime = valueSetter(d.moveTime, "time", nd);
            d.moveDelay = valueSetter(d.moveDelay, "delay", nd);
            d.moveLoop = valueSetter(d.moveLoop, "loop", nd);
            d.moveNext = valueSetter(d.moveNext, "next", nd);

            m.moveData.Add(d);

            return m;
        }

        /// <summary>
        /// Splits on the letter x and parses each part with the invariant culture; for example,
        /// 1.5x-2x0 gives 1.5, -2 and 0. Empty parts, as in 1xx2, throw FormatException. Empty or
        /// null input returns null, though the callers here check for an empty value before
        /// calling.
        /// </summary>
        public float[] getXparse(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                string[] t = s.Split('x');
                float[] n = new float[t.Length];
                for (int i = 0; i < t.Length; i++)
                {
                    n[i] = float.Parse(t[i], CultureInfo.InvariantCulture);
                }
                return n;
            }
            return null;
        }
    }
}
