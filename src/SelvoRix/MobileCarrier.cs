/*
 * Lists the mobile carriers the program knows, from Unknown = 0 to WesternWireless = 62. Each
 * value holds its data in a CarrierInfo attribute: a gateway domain string and a display name. The
 * identifier, the display text and the domain are set apart, so they need not agree by name.
 */
using System;

namespace SelvoRix
{
    /// <summary>
    /// Several carriers share a gateway domain, so the gateway alone cannot tell you which carrier
    /// was chosen.
    /// </summary>
    [Serializable]
    public enum MobileCarrier
    {
        /// <summary>
        /// Unknown has an empty gateway, so no address can be built for it.
        /// </summary>
        [CarrierInfo("", "Unknown")]
        Unknown = 0,
        /// <summary>
        /// Values are numbered in order from Unknown = 0. If they are saved as numbers, insert new
        /// ones only at the end.
        /// </summary>
        [CarrierInfo("sms.3rivers.net", "3 River Wireless")]        ThreeRiverWireless,
        [CarrierInfo("paging.acswireless.com", "ACS Wireless")]     ACSWireless,
        [CarrierInfo("message.alltel.com", "Alltel")]               Alltel,
        /// <summary>
        /// ATAndT, Cingular and Tracfone all use txt.att.net, so any of these three values gives
        /// the same gateway domain.
        /// </summary>
        [CarrierInfo("txt.att.net", "AT&T")]                        ATAndT,
        /// <summary>
        /// BellCanada and BellMobility don't match their domains by name: BellCanada has
        /// txt.bellmobility.ca, while BellMobility has txt.bell.ca.
        /// </summary>
        [CarrierInfo("txt.bellmobility.ca", "Bell Canada")]         BellCanada,
        /// <summary>
        /// txt.bell.ca is also used by PresidentsChoice and SoloMobile, making three values with
        /// this domain and different display names.
        /// </summary>
        [CarrierInfo("txt.bell.ca", "Bell Mobility")]               BellMobility,
        [CarrierInfo("blueskyfrog.com", "Blue Sky Frog")]           BlueSkyFrog,
        [CarrierInfo("sms.bluecell.com", "Bluegrass Cellular")]     BluegrassCellular,
        [CarrierInfo("myboostmobile.com", "BoostMobile")]           BoostMobile,
        [CarrierInfo("bplmobile.com", "BPL Mobile")]                BPLMobile,
        [CarrierInfo("cwwsms.com", "Carolina West Wireless")]       CarolinaWestWireless,
        [CarrierInfo("mobile.celloneusa.com", "Cellular One")]      CellularOne,
        [CarrierInfo("csouth1.com", "Cellular South")]              CellularSouth,
        [CarrierInfo("cwemail.com", "Centennial Wireless")]         CentennialWireless,
        [CarrierInfo("messaging.centurytel.net", "CenturyTel")]     CenturyTel,
        /// <summary>
        /// Same gateway domain as the earlier AT&amp;T entry.
        /// </summary>
        [CarrierInfo("txt.att.net", "Cingular")]                    Cingular,
        [CarrierInfo("msg.clearnet.com", "Clearnet")]               Clearnet,
        [CarrierInfo("comcastpcs.textmsg.com", "Comcast")]          Comcast,
        [CarrierInfo("corrwireless.net", "Corr Wireless Communications")] CorrWirelessCommunications,
        [CarrierInfo("mobile.dobson.net", "Dobson")]                Dobson,
        [CarrierInfo("sms.edgewireless.com", "Edge Wireless")]      EdgeWireless,
        [CarrierInfo("fido.ca", "Fido")]                            Fido,
        [CarrierInfo("sms.goldentele.com", "Golden Telecom")]       GoldenTelecom,
        /// <summary>
        /// Helio shares messaging.sprintpcs.com with Sprint, so only the display name tells the two
        /// apart.
        /// </summary>
        [CarrierInfo("messaging.sprintpcs.com", "Helio")]           Helio,
        [CarrierInfo("text.houstoncellular.net", "Houston Cellular")]   HoustonCellular,
        [CarrierInfo("ideacellular.net", "Idea Cellular")]              IdeaCellular,
        [CarrierInfo("ivctext.com", "Illinois Valley Cellular")]        IllinoisValleyCellular,
        [CarrierInfo("inlandlink.com", "Inland Cellular Telephone")]    InlandCellularTelephone,
        [CarrierInfo("pagemci.com", "MCI")]                             MCI,
        [CarrierInfo("page.metrocall.com", "Metrocall")]                Metrocall,
        /// <summary>
        /// Metrocall2Way has a domain of its own, not Metrocall's, so the two values give different
        /// gateways despite the shared prefix.
        /// </summary>
        [CarrierInfo("my2way.com", "Metrocall 2-Way")]                  Metrocall2Way,
        [CarrierInfo("mymetropcs.com", "Metro PCS")]                    MetroPCS,
        /// <summary>
        /// Same gateway domain as Fido.
        /// </summary>
        [CarrierInfo("fido.ca", "Microcell")]                           Microcell,
        [CarrierInfo("clearlydigital.com", "Midwest Wireless")]         MidwestWireless,
        [CarrierInfo("mobilecomm.net", "Selravel")]                    Selravel,
        [CarrierInfo("text.mtsmobility.com", "MTS")]                    MTS,
        [CarrierInfo("messaging.nextel.com", "Nextel")]                 Nextel,
        [CarrierInfo("onlinebeep.net", "OnlineBeep")]                   OnlineBeep,
        [CarrierInfo("pcsone.net", "PCS One")]                          PCSOne,
        [CarrierInfo("txt.bell.ca", "President's Choice")]              PresidentsChoice,
        [CarrierInfo("sms.pscel.com", "Public Service Cellular")]       PublicServiceCellular,
        [CarrierInfo("qwestmp.com", "Qwest")]                           Qwest,
        /// <summary>
        /// RogersATAndT and RogersCanada both use pcs.rogers.com and differ only in display name.
        /// </summary>
        [CarrierInfo("pcs.rogers.com", "Rogers AT&T Wireless")]         RogersATAndT,
        [CarrierInfo("pcs.rogers.com", "Rogers Canada")]                RogersCanada,
        [CarrierInfo("satellink.net", "Satellink")]                     Satellink,
        [CarrierInfo("email.swbw.com", "Southwestern Bell")]            SouthwesternBell,
        [CarrierInfo("messaging.sprintpcs.com", "Sprint")]              Sprint,
        [CarrierInfo("tms.suncom.com", "Sumcom")]                       Sumcom,
        [CarrierInfo("mobile.surewest.com", "Surewest Communications")] SurewestCommunications,
        [CarrierInfo("tmomail.net", "TMobile")]                         TMobile,
        [CarrierInfo("msg.telus.com", "Telus")]                         Telus,
        [CarrierInfo("txt.att.net", "Tracfone")]                        Tracfone,
        /// <summary>
        /// Triton uses the same tms.suncom.com domain as Sumcom.
        /// </summary>
        [CarrierInfo("tms.suncom.com", "Triton")]                       Triton,
        [CarrierInfo("utext.com", "Unicel")]                            Unicel,
        [CarrierInfo("email.uscc.net", "US Cellular")]                  USCellular,
        /// <summary>
        /// SoloMobile sits after USCellular, out of alphabetical order, as value 56. Moving it up
        /// the list would change its number and the number of every value it passed.
        /// </summary>
        [CarrierInfo("txt.bell.ca", "Solo Mobile")]                     SoloMobile,
        [CarrierInfo("uswestdatamail.com", "US West")]                  USWest,
        /// <summary>
        /// Counting from Unknown = 0, Verizon is 58. A stored 58 reads back as Verizon only while
        /// no value is inserted ahead of it.
        /// </summary>
        [CarrierInfo("vtext.com", "Verizon")]                           Verizon,
        [CarrierInfo("vmobl.com", "Virgin Mobile")]                     VirginMobile,
        [CarrierInfo("vmobile.ca", "Vigin Mobile Canada")]              VirginMobileCanada,
        [CarrierInfo("sms.wcc.net", "West Central Wireless")]           WestCentralWireless,
        /// <summary>
        /// WesternWireless is the last value, 62, so a carrier added after it becomes 63.
        /// </summary>
        [CarrierInfo("cellularonewest.com", "Western Wireless")]        WesternWireless,
    }
}
