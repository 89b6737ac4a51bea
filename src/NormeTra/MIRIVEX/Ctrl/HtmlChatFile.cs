/*
 * Sets up a chat view shown in a WinForms WebBrowser page. A chat HTML template taken from
 * resources is written to disk when the file is missing or its length does not match. Two static
 * methods then fill the page's style element with CSS rules and its script element with JavaScript
 * functions. Those functions add message bubbles before a '#foot' marker for new messages, or
 * after a '#head' marker for older ones. They also track send timeouts per message id and call
 * back to the host through window.external (ReSend, LoadMore, OpenFile). The scripts need a
 * jQuery-style $ in the page, and InitBody must run before any show function so that #head and
 * #foot exist.
 */
using System.Windows.Forms;
using System.IO;

namespace NormeTra.MIRIVEX.Ctrl
{
    /// <summary>
    /// All members are static, so the class holds no per-instance state; callers use it without
    /// creating an instance.
    /// </summary>
    public class HtmlChatFile
    {
        /// <summary>
        /// Read once when the type is initialized; it is both the content written to disk and the
        /// reference length that CheckHtmlFile compares against.
        /// </summary>
        private static string chatHtml = ResourceHtml.ChatHtml;


        /// <summary>
        /// The DomElement cast requires style to wrap a &lt;style&gt; element; any other element
        /// makes the cast throw InvalidCastException. The rules get indexes 0 to 30 in the order
        /// written, so each one goes after the previous one. Where two rules of equal specificity
        /// conflict, the later one wins, which is how .outfoucs (22) can restore the grey colour
        /// that .foucs (20) changes.
        /// </summary>
        public static void SetStyleSheet(HtmlElement style)
        {
            mshtml.IHTMLStyleElement ss = (mshtml.IHTMLStyleElement)style.DomElement;
            // The universal reset clears every margin, padding and border and sets an 18px font.
            // The later rules then put back only the spacing and sizes each class needs, for
            // example 12px dates in .title-date.
            ss.styleSheet.addRule("*", "margin:0;padding:0;border:0;font-size:18px;", 0);
            ss.styleSheet.addRule("img", "padding-left:2px; padding-right:2px;", 1);
            ss.styleSheet.addRule(".title-date", "text-align:center;clear:both;color: #3385ff;margin-top:5px;font-size:12px;", 2);
            ss.styleSheet.addRule(".bubble-box_right", "float:right; background: #EEE; margin-bottom: 2px;margin-right:40px; ", 3);
            ss.styleSheet.addRule(".bubble-box_left", "float:left; background: #EEE; margin-bottom:2px;  margin-left:40px; ", 4);
            ss.styleSheet.addRule(".bubble-box_left .wrap", " background: #EEE; /* 修正IE6 */ _position: relative; _z-index: 10;", 5);
            ss.styleSheet.addRule(" .bubble-box_right  .wrap", "background: #EEE;_position: relative;_z-index: 10;", 6);
            // The bubble arrow is drawn with borders: a 20px coloured top border plus a 20px white
            // side border form the triangle. The .wrap rules at indexes 9 and 10 pull the text box
            // up by 40px so it sits over that bordered area.
            ss.styleSheet.addRule(".arrow-left", "float:left;text-align:left;border-left: 20px solid #FFF;border-top: 20px solid #EEE;", 7);
            ss.styleSheet.addRule(".arrow-right", "border-right: 20px solid #FFF;border-top: 20px solid #EEE;", 8);
            ss.styleSheet.addRule(".arrow-right .wrap", "float:left;text-align:left; padding: 12px 10px 12px 10px;margin-top: -40px; word-break:break-all;  min-width:50px; ", 9);
            ss.styleSheet.addRule(".arrow-left .wrap", "float:left;text-align:left;padding: 12px 10px 12px 10px;  margin-top: -40px;word-break:break-all; min-width:50px; ", 10);
            // Left and right bubbles keep a 60px gap on the opposite side, so incoming and
            // outgoing messages never span the full width.
            ss.styleSheet.addRule(".main_left", " float:left;text-align:left; margin-right:60px;", 11);
            ss.styleSheet.addRule(".main_right", "text-align:right;margin-left:60px;", 12);
            // Applied by UnSendShow and removed by SendSucceed and ReSend; the two rules below
            // align the status icon and the resend button inside it.
            ss.styleSheet.addRule(".unsend_title", "width:200px;padding-bottom:10px;color:Blue;font-size:12px;", 13);
            ss.styleSheet.addRule(".unsend_title  img", "vertical-align:middle;", 14);
            ss.styleSheet.addRule(".unsend_title  input", "vertical-align:middle;margin-left:50px;border-style:solid;border-width:1px;  padding-top:3px;font-size:12px;", 15);
            // Styles the clickable loader that loadMoreShow inserts above the history; .loaddiv
            // below starts hidden (display:none) until loadMoreClick shows it.
            ss.styleSheet.addRule(".clickaction", "background-color: #EFEFEF; display: block;height: 34px;line-height: 34px;text-decoration: none;font-size: 11px;border-radius: 3px;text-align: center;clear: both;", 16);
            ss.styleSheet.addRule(".clickaction span", "border-style:solid;border-width:1px; cursor:pointer;padding:5px;color:#BBB;font-size: 11px;", 17);
            ss.styleSheet.addRule(".loaddiv", "text-align: center;height:35px;clear: both;display:none;", 18);
            ss.styleSheet.addRule("#foot", "clear: both;height:10px", 19);
            // .foucs colours a newly received bubble's arrow and text area blue. .outfoucs at
            // index 22 turns both back to #EEE. leftShow picks one of the two, and OutfoucsMessage
            // and ClearFoucsMessage switch a bubble back to outfoucs.
            ss.styleSheet.addRule(".foucs", "border-top: 20px solid #64b9e4;", 20);
            ss.styleSheet.addRule(".foucs .wrap", "background: #64b9e4;", 21);

            ss.styleSheet.addRule(".outfoucs", "border-top: 20px solid  #EEE;", 22);
            ss.styleSheet.addRule(".outfoucs .wrap", "background: #EEE;", 23);

            ss.styleSheet.addRule(".line", " text-align:left;", 24);

            // Grey box around the spinner produced by SendFileLoading; FileLoadingShow removes the
            // class once the file result arrives.
            ss.styleSheet.addRule(".sendFileLoading", "background-color: #929292;text-align: center;padding-top: 45px;padding-bottom: 45px;width: 200px;", 25);

            // Fixed 250px width for image bubbles; the show functions strip this class from images
            // narrower than 200px so they are not stretched.
            ss.styleSheet.addRule(".fileFrame", "width: 250px;", 26);


            ss.styleSheet.addRule(".fileInfo", "background-color:#FCFCFC;padding:15px;color: #7F7F7F;text-align: left;", 27);
            ss.styleSheet.addRule(".fileInfo td p", "text-align: left;", 28);

            // Used for the failure paragraph that UnSendShow prepends to file messages and that
            // ReSend removes again.
            ss.styleSheet.addRule(".fileFailedInfo", "margin-bottom:5px;", 29);
            ss.styleSheet.addRule(".fileFailedInfo input", "margin-left:20px;", 30);

        }


        /// <summary>
        /// The DomElement cast requires scriptElt to wrap a &lt;script&gt; element. After the type
        /// is set, each setAttribute("text", ...) call passes one block of script, usually a single
        /// function, in the order written. The functions call one another by name: for example
        /// leftShow calls FoucsMessage, and RightShowFileInfo calls SendFileLoading and
        /// rightShowFile.
        /// </summary>
        public static void SetScript(HtmlElement scriptElt)
        {
            mshtml.HTMLScriptElement script = (mshtml.HTMLScriptElement)scriptElt.DomElement;
            script.setAttribute("type", "text/javascript", 1);

            // Escapes & first so the entities made for <, >, " and ' are not escaped a second
            // time; for example 'a<b' becomes 'a&lt;b', not 'a&amp;lt;b'. Every value that the
            // later functions put into attributes or literal markup passes through this.
            script.setAttribute("text", @"function htmlEncode(value) {
                                              return String(value).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;').replace(/'/g, '&#39;');
                                          }");

            // Adds an incoming message before #foot. Only a msgID exactly 6 characters long gets
            // the blue 'foucs' highlight; any other length gets 'outfoucs'. The message is split
            // on '\r\n' into one <p lno=i class='line'> per line, and each line is set with
            // .text(), so message content is never parsed as HTML; for example 'hi\r\nyo' gives
            // two paragraphs with lno 0 and 1. The function then schedules the highlight's removal
            // and jumps the view to #foot.
            script.setAttribute("text", @" function leftShow(msgID,msg, ico, strdate) {
                                         var foucsCss = 'foucs';   
                                         if (msgID.length!=6){ foucsCss = 'outfoucs'; }
                                         var item = $(""<p class='title-date'>"" + htmlEncode(strdate) + ""</p><div  class='main_left'> <div > <img src='""+htmlEncode(ico)+""' /> </div><div class='bubble-box_left arrow-left ""+foucsCss+""' name='""+htmlEncode(msgID) +""'><div class='wrap'><span></span></div></div></div> "");
                                         var magSpan = item.find('span');
                                            var lines = msg.split('\r\n');
                                            for (var index = 0; index < lines.length; index++) {
                                                magSpan.append(""<p lno="" + index + "" class='line'></p>"");
                                            }
                                            magSpan.find('p').each(function () {
                                                $(this).text(lines[$(this).attr('lno')])            
                                            });                                   
                                         $('#foot').before(item);
                                          FoucsMessage(msgID)
                                          window.location = '#foot';}");



            // Adds an outgoing message before #foot. Its inner div gets id=msgId and timerid=0,
            // and SendStart, SendSucceed, UnSendShow and ReSend find it by that id. It also
            // removes the blue highlight from all received bubbles, because the user has now
            // replied.
            script.setAttribute("text", @"function rightShow(msgId, msg, ico, strdate) {
                                        var item = $(""<p class='title-date'>"" + htmlEncode(strdate) + ""</p><div class='main_right' ><div><img src='""+htmlEncode(ico)+""' /></div><div class='bubble-box_right arrow-right'><div class='wrap'> <div id='"" + htmlEncode(msgId) + ""' timerid=0> </div> <span></span></div></div></div> "");
                                          var magSpan = item.find('span');
                                            var lines = msg.split('\r\n');
                                            for (var index = 0; index < lines.length; index++) {
                                                magSpan.append(""<p lno="" + index + "" class='line'></p>"");
                                            }
                                            magSpan.find('p').each(function () {
                                                $(this).text(lines[$(this).attr('lno')])            
                                            });                             
                                        $('#foot').before(item);
                                        ClearFoucsMessage();
                                        window.location = '#foot';}");


            // Starts a 20000 ms (20 s) timer that calls UnSendShow unless SendSucceed cancels it
            // first. The global sendTimerID is overwritten by every call, so the timer id for each
            // message lives in that message's timerid attribute. msgid is placed unescaped both in
            // the timer's code string and in the '#' selector, so it must be an id that works in
            // both places.
            script.setAttribute("text", @"   var sendTimerID = 0;
                                            var sendTimeOut = 20000;
                                            function SendStart(msgid) {
                                                sendTimerID = window.setTimeout(""UnSendShow('"" + msgid + ""')"", sendTimeOut);
                                                var unSendTitleObj = $(""#"" + msgid);
                                                unSendTitleObj.attr('timerid', sendTimerID);
                                            }");


            // Cancels the pending failure timer using the stored timerid. Ids that do not begin
            // with 'F' are treated as text messages: the status div is replaced by a success icon
            // and the unsend_title class is dropped. Ids that begin with 'F' are file messages: a
            // success paragraph is prepended, so the file card already in the div stays in place.
            script.setAttribute("text", @"function SendSucceed(msgid) {
                                                    var unSendTitleObj = $(""#"" + msgid);
                                                    var timerOutID = unSendTitleObj.attr('timerid');
                                                    window.clearTimeout(timerOutID);
                                                    unSendTitleObj.removeAttr('timerid');
                                                    if (msgid.indexOf(""F"") != 0) {
                                                    unSendTitleObj.html(""<img src='chatPic/SendSucceed.png' title='发送成功' />"");
                                                    unSendTitleObj.removeClass('unsend_title');
                                                     } else {
                                                            unSendTitleObj.prepend(""<p><img src='chatPic/SendSucceed.png' title='发送成功' />发送成功</p>"");
                                                        }
                                                }");


            // Runs when a message's 20 s timer fires. For text messages, the status div's content
            // is replaced by a failure icon and a resend button. For 'F' file messages, a
            // fileFailedInfo paragraph with the button is prepended instead. In both cases
            // unsend_title is added so the CSS rules at indexes 13 to 15 lay out the notice.
            script.setAttribute("text", @" function UnSendShow(msgid) {
                                                    var unSendTitleObj = $(""#"" + msgid);
                                                    if (msgid.indexOf(""F"") != 0) {
                                                    unSendTitleObj.html(""<img src='chatPic/UnSend.png' title='发送失败' />失败<input type='button' value='再次发送' onclick='ReSend(this)' />"");
                                                   
                                                     } else {
                                                             unSendTitleObj.prepend(""<p class='fileFailedInfo'><img src='chatPic/UnSend.png' title='发送失败' />失败<input type='button' value='再次发送' class='resend' onclick='ReSend(this)' /></P>"");
                                                            }
                                                     unSendTitleObj.addClass('unsend_title'); 
                                                 }");

            // The button's nearest div ancestor is the status div that carries the message id. For
            // text messages, the div is cleared and the text is rebuilt by joining the .line
            // paragraphs of the following span with '\r\n', which reverses the split in rightShow;
            // paragraphs 'a' and 'b' give 'a\r\nb'. For file messages, the text comes from the msg
            // attribute set by FileLoadingShow, and the failure paragraph is removed. Finally the
            // id and text go to the host's ReSend.
            script.setAttribute("text", @"function ReSend(obj) {
                                                var sendTitleObj = $(obj).closest('div');
                                                var msgID = sendTitleObj.attr('id'); 
                                                if (msgID.indexOf(""F"") != 0) {                                               
                                                sendTitleObj.html('');
                                               
                                                var lines = $(sendTitleObj).next('span').find('p');
                                                var msg = '';
                                                $(lines).each(function () {           
                                                    msg += (this !== lines[0] ? '\r\n' : '') + $(this).text();
                                                });     
                                                }else
                                                {
                                                     msg = $(""#"" + msgID).attr(""msg"");
                                                     $(""#"" + msgID + "" p[class='fileFailedInfo']"").remove();                                                    
                                                 }
                                                sendTitleObj.removeClass('unsend_title');
                                                window.external.ReSend(msgID, msg);}");


            // Older entries are always inserted right after #head, so the first paragraph after it
            // is the oldest loaded one. Its ctdate and rtdate attributes, written only by the
            // more* and *ShowFile functions, tell the host's LoadMore where to continue.
            script.setAttribute("text", @" function loadMoreAsync() {
                                                    window.external.LoadMore($('#head').next('p').attr('ctdate'),$('#head').next('p').attr('rtdate'));
                                                   }");


            // Swaps the clickable loader for the spinner, then hands loadMoreAsync to a 2 ms
            // timer, so the click handler returns before the host call is made.
            script.setAttribute("text", @" function loadMoreClick() {
                                                    $('#loaddiv').show();
                                                    $('#loader').hide();
                                                    setTimeout('loadMoreAsync()',2);
                                                   }");

            // Puts the hidden spinner div and the clickable loader above #head, so both stay above
            // every history entry that is inserted after #head.
            script.setAttribute("text", @" function loadMoreShow() {
                                                    $('#head').before(""<div id='loaddiv' class='loaddiv'><img  src='load.gif'/></div><div id='loader' class='clickaction'><span onclick='loadMoreClick()'>点击加载更多</span></div>"");
                                                   }");


            // Removes both loader elements by id, typically once the host has no more history to
            // offer.
            script.setAttribute("text", @"function loadMoreHide() {
                                                    $('#loaddiv').remove();
                                                    $('#loader').remove();
                                                }");


            // Adds an older incoming message directly after #head, so each call places its message
            // above the ones loaded earlier and the last call ends up at the top. strdate is
            // stored as ctdate and creatdate as rtdate for the next loadMoreAsync. The loader link
            // is shown again and the spinner hidden.
            script.setAttribute("text", @"function moreLeftShow(msg, ico, strdate,creatdate) {
                                                    var item = $(""<p  class='title-date' rtdate='""+htmlEncode(creatdate)+""' ctdate='""+htmlEncode(strdate)+""'>"" + htmlEncode(strdate) + ""</p><div  class='main_left'> <div > <img src='""+htmlEncode(ico)+""' /> </div><div class='bubble-box_left arrow-left'> <div class='wrap'><span></span></div></div></div> "");
                                           var magSpan = item.find('span');
                                            var lines = msg.split('\r\n');
                                            for (var index = 0; index < lines.length; index++) {
                                                magSpan.append(""<p lno="" + index + "" class='line'></p>"");
                                            }
                                            magSpan.find('p').each(function () {
                                                $(this).text(lines[$(this).attr('lno')])            
                                            });                                                 
                                          $('#head').after(item);
                                                    $('#loader').show();
                                                    $('#loaddiv').hide();
                                                    window.location = '#head';
                                                }");


            // Adds an older outgoing message the same way as moreLeftShow. It has no id div, so
            // history bubbles take no part in send-status tracking.
            script.setAttribute("text", @"function moreRightShow(msg, ico, strdate,creatdate) {
                                                var item = $(""<p class='title-date' rtdate='""+htmlEncode(creatdate)+""' ctdate='""+htmlEncode(strdate)+""'>"" + htmlEncode(strdate) + ""</p><div class='main_right' ><div><img src='""+htmlEncode(ico)+""' /></div><div class='bubble-box_right arrow-right'><div class='wrap'><span></span></div></div></div> "");
                                                var magSpan = item.find('span');
                                                var lines = msg.split('\r\n');
                                                for (var index = 0; index < lines.length; index++) {
                                                    magSpan.append(""<p lno="" + index + "" class='line'></p>"");
                                                }
                                                magSpan.find('p').each(function () {
                                                    $(this).text(lines[$(this).attr('lno')])            
                                                });                                                 
                                                $('#head').after(item);
                                                $('#loader').show();
                                                $('#loaddiv').hide();                               
                                                window.location = '#head';
                                            }");


            // Replaces the whole body with just the #head and #foot anchors, discarding every
            // message already shown; all insert and scroll functions depend on these two spans.
            script.setAttribute("text", @"function InitBody() {
                                                $('body').html(""<span id='head' name='head'></span><span id='foot' name='foot'>&nbsp&nbsp&nbsp</span>"");                                                
                                                
                                                }");


            // Puts a fixed separator line before #foot, after whatever history is already shown,
            // and scrolls to it.
            script.setAttribute("text", @"function HistoryMessageInfo() {
                                               var item = $(""<p class='title-date' >----以上是历史记录----</p>"");
                                          $('#foot').before(item);
                                          window.location = '#foot';
                                            }");

            // Eight seconds after a message arrives, its blue highlight is removed by
            // OutfoucsMessage. leftShow calls this for every message, including those that started
            // as outfoucs, where the change has no visible effect.
            script.setAttribute("text", @"function FoucsMessage(msgID) {
                                                window.setTimeout('OutfoucsMessage(' + msgID + ')', 8000);
                                            }");


            // Finds the bubble by the name attribute that leftShow set from msgID and replaces its
            // whole class list with the grey left-bubble classes.
            script.setAttribute("text", @"function OutfoucsMessage(msgID) {
                                                $('div [name=' + msgID + ']').attr('class', 'bubble-box_left arrow-left outfoucs')
                                             }");


            // Every element with class foucs inside a div is reset to the grey left-bubble
            // classes, so all pending highlights end at once instead of waiting for their timers.
            script.setAttribute("text", @"function ClearFoucsMessage() {
                                                $('div .foucs').attr('class', 'bubble-box_left arrow-left outfoucs');
                                            }");


            // msg is inserted as HTML, not as text, because it is markup built by SendSuccessImg,
            // ShowFileInfo and the other builders. Only the string 'true' for isMore sends the
            // entry to the history end after #head; anything else, including undefined, adds it
            // before #foot. When msg starts with '<img ', a detached copy of the image is loaded,
            // and if it is under 200px wide the fileFrame class is removed so it shows at its
            // natural width; for example a 120px image stays 120px instead of 250px.
            script.setAttribute("text", @"function leftShowFile(msg,ico, strdate,creatdate,isMore,random) {  
                                            var item = $(""<p class='title-date' rtdate='""+htmlEncode(creatdate)+""' ctdate='""+htmlEncode(strdate)+""'>"" + htmlEncode(strdate) + ""</p><div  class='main_left'> <div > <img src='""+htmlEncode(ico)+""' /> </div><div class='bubble-box_left arrow-left outfoucs' > <div class='wrap'></div></div></div> "");
                                            var magSpan = item.find('div .wrap');
                                            magSpan.html(msg);
                                            if (isMore=='true')
                                                {                                    
                                                   $('#head').after(item);                                                                       
                                                   window.location = '#head';
                                                }else
                                                {                                                 
                                                   $(""#foot"").before(item);
                                                   window.location = '#foot';
                                             } 
                                             if (msg.indexOf(""<img "") == 0) {                                                 
                                                  $(""<img/>"").attr(""src"", $(msg).attr(""src"")).load(function () {
                                                      if (this.width< 200) {
                                                          $(""img[src='"" +$(msg).attr(""src"")+""']"" ).removeClass(); ; 
                                                      }
                                                  });
                                              }  
                                        }");


            // Mirror of leftShowFile for outgoing files. Its image test looks for '<img' without
            // the trailing space, and the bubble starts in the grey outfoucs state.
            script.setAttribute("text", @"function rightShowFile(msg, ico, strdate,creatdate,isMore,random) {
                                            var item = $(""<p class='title-date' rtdate='""+htmlEncode(creatdate)+""' ctdate='""+htmlEncode(strdate)+""'>"" + htmlEncode(strdate) + ""</p><div class='main_right' ><div><img src='""+htmlEncode(ico)+""' /></div><div class='bubble-box_right arrow-right  outfoucs'><div class='wrap'></div></div></div> "");
                                            var magSpan = item.find('div .wrap');
                                            magSpan.html(msg);
                                            if (isMore=='true')
                                            {                                              
                                                $('#head').after(item);                                                                           
                                                window.location = '#head';
                                             }else
                                            {
                                                   $(""#foot"").before(item);                                            
                                                   window.location = '#foot';
                                              }
                                              
                                               if (msg.indexOf('<img') == 0) {                                                   
                                                  $('<img/>').attr('src', $(msg).attr('src')).load(function () {
                                                      
                                                      if (this.width< 200) {                                                         
                                                          $(""img[src='"" +$(msg).attr('src')+""']"" ).removeClass(); 
                                                      }
                                                  });
                                              }  

                                        }");


            // Backslashes in url become '#' in the fileurl attribute, so 'C:\a\b.png' is stored as
            // 'C:#a#b.png' and reaches OpenFile with type '4' and 'true'. A url containing
            // 'ImgFailed.gif' after its first character gets a plain image with no click handler.
            // The markup is returned for the show functions or FileLoadingShow.
            script.setAttribute("text", @"function SendSuccessImg(url) {
                                              var winUrl=url.replace(/\\/g,""#"");     
                                              var imgFile = ""<img class='fileFrame' fileurl='"" + htmlEncode(winUrl) + ""' onclick=OpenFile(this.getAttribute('fileurl'),'4','true') src='"" + htmlEncode(url) + ""'/>"";
                                                
                                              if (url.indexOf('ImgFailed.gif')>0)
                                                {
                                                    imgFile = ""<img class='fileFrame'  src='"" + htmlEncode(url) + ""'/>"";
                                                }
                                              return imgFile;
                                          }");


            // The returned placeholder carries the message id, so FileLoadingShow can later find
            // it and swap in the final file card.
            script.setAttribute("text", @"function SendFileLoading(msgid) {
                                              var sendLoading = ""<div id='"" + htmlEncode(msgid) + ""' class='sendFileLoading'><img src='load.gif'/></div>"";
                                              return sendLoading;
                                          }");

            // Builds failure markup for an image send, with the error text encoded and a fixed
            // failure picture below it.
            script.setAttribute("text", @"function SendFailedImg(err) {
                                              var imgFile = ""<h4><img src='chatPic/UnSend.png' title='发送失败' /> 发送失败</h4><p>"" + htmlEncode(err) + ""</p><p style='text-align:center;'><img src='chatPic/ImgFailed.gif'/></p>"";
                                              return imgFile;
                                          }");


            // Builds a file card with name, size and two OpenFile links that differ only in the
            // third argument, '1' or '0'. Their paths use the same '#' replacement as
            // SendSuccessImg. The url value 'none' replaces both links with a fixed notice.
            script.setAttribute("text", @"function ShowFileInfo(fileName, size, url) {  
                                              var winUrl=url.replace(/\\/g,""#"");                                           
                                              var link=""<a  fileurl='"" + htmlEncode(winUrl) + ""' onclick=OpenFile(this.getAttribute('fileurl'),'1','1') href='javascript:;'>打开</a>&nbsp&nbsp&nbsp"";
                                                  link+=""<a  fileurl='"" + htmlEncode(winUrl) + ""' onclick=OpenFile(this.getAttribute('fileurl'),'1','0') href='javascript:;'>打开文件夹</a>"";
                                              if (url=='none')
                                              {
                                                   link='文件已不存在！';
                                              }
                                              var fileInfo = ""<div  class='fileInfo'><table class='fileInfo'><tr><td><img  src='chatPic/FileInfo.gif' /></td><td> <h4>名称："" + htmlEncode(fileName) + ""</h4><h4>大小："" + htmlEncode(size) + ""</h4> <h4>""+link+""</h4></td></tr></table></div>"";
                                              return fileInfo;
                                          }");


            // Produces the same card as ShowFileInfo, apart from whitespace, for a file that has
            // just been sent.
            script.setAttribute("text", @"function SendSuccessedFileInfo(fileName, size, url) {
                                              var winUrl=url.replace(/\\/g,""#"");    
                                              var link=""<a  fileurl='"" + htmlEncode(winUrl) + ""' onclick=OpenFile(this.getAttribute('fileurl'),'1','1') href='javascript:;'>打开</a>&nbsp&nbsp&nbsp"";
                                                  link+=""<a  fileurl='"" + htmlEncode(winUrl) + ""' onclick=OpenFile(this.getAttribute('fileurl'),'1','0') href='javascript:;'>打开文件夹</a>"";
                                              if (url=='none')
                                              {
                                                   link='文件已不存在！';
                                              }
                                              var fileInfo = ""<div  class='fileInfo'><table class='fileInfo'><tr><td><img  src='chatPic/FileInfo.gif' /></td><td><h4>名称："" + htmlEncode(fileName) + ""</h4><h4>大小："" + htmlEncode(size) + ""</h4> <h4>"" + link + "" </h4></td></tr></table></div>"";
                                              return fileInfo;
                                          }");


            // Card for a failed file send: one row with the icon and the encoded error text, and
            // one row with the encoded file name.
            script.setAttribute("text", @" function SendFailedFileInfo(fileName,error) {
                                              var fileInfo = ""<div  class='fileInfo'><table class='fileInfo'><tr><td colspan=2><p><img src='chatPic/UnSend.png' title='发送失败' /> 发送失败！</p><p>""+htmlEncode(error)+"" </p></td></tr><tr><tr><td><img  src='chatPic/FileInfo.gif' /></td><td><h4>文件名称："" + htmlEncode(fileName) + ""</h4></td></tr></table></div>"";
                                              return fileInfo;
                                          }");


            // Shows a loading placeholder as an outgoing file bubble before #foot. Only three
            // arguments are passed, so isMore is undefined, and creatdate ends up in rtdate as the
            // string 'undefined' through htmlEncode.
            script.setAttribute("text", @" function RightShowFileInfo(msgID,icon,strDate) {
                                              var msg = SendFileLoading(msgID);
                                              rightShowFile(msg,icon, strDate);           
                                            }");


            // Incoming counterpart of RightShowFileInfo, with the same placement and undefined
            // creatdate.
            script.setAttribute("text", @"  function LeftShowFileInfo(msgID,icon,strDate) {
                                              var msg = SendFileLoading(msgID);
                                              leftShowFile( msg, icon,strDate);
                                          }");


            // Replaces the placeholder's content with the final markup and removes all its
            // classes, dropping the grey sendFileLoading box. A non-empty reMsg is stored as the
            // msg attribute that ReSend reads for file messages. The small-image check here only
            // touches images inside this message's element.
            script.setAttribute("text", @" function FileLoadingShow(msgID, fileInfo,reMsg) { 
                                              $(""#"" + msgID).html(fileInfo);
                                              $(""#"" + msgID).removeClass();  
                                                if (reMsg!='')
                                                {
                                                  $(""#"" + msgID).attr(""msg"", reMsg);
                                                }
                                               if (fileInfo.indexOf(""<img "") == 0) {
                                                  $(""<img/>"").attr(""src"", $(fileInfo).attr(""src"")).load(function () {
                                                      if (this.width< 200) {
                                                          $(""#"" + msgID +"" img"").removeClass(); ; 
                                                      }
                                                  });
                                              }  
                                          }");

            // Busy-waits, holding the page's script thread until the clock passes now plus
            // numberMillis; nothing else in the page runs meanwhile.
            script.setAttribute("text", @"function sleep(numberMillis) {
                                            var now = new Date();
                                            var exitTime = now.getTime() + numberMillis;
                                            while (true) {
                                                now = new Date();
                                                if (now.getTime() > exitTime)
                                                    return;
                                            }
                                        }");


            // Passes the arguments unchanged to the host; fileName arrives with '#' in place of
            // each backslash, as written by the builders above.
            script.setAttribute("text", @"function OpenFile(fileName,type,isOpenFile) {         
                                              window.external.OpenFile(fileName,type,isOpenFile);
                                        }");


            // Removes any earlier embed with the same id before appending a new one, so at most
            // one sound element exists and each call restarts the sound.
            script.setAttribute("text", @"function playSound() {         
                                               var strEmbed = '<embed id=""embedPlay"" src=""chatPic/messagesound.mid"" autostart=""true"" hidden=""true"" loop=""false""></embed>';
                                                        $(""#embedPlay"").remove();
                                                        $(""body"").append(strEmbed);                                                  
                                                        var embed = document.getElementById(""embedPlay"");
                                                        embed.volume = 100;
                                        }");




        }

        /// <summary>
        /// 检测HTML文件完整性
        /// </summary>
        public static void CheckHtmlFile(string fileName)
        {
            // FileInfo.Length counts bytes on disk, while chatHtml.Length counts UTF-16
            // characters. The file is written again whenever it is missing or these two numbers
            // differ; matching lengths are not checked further.
            FileInfo info = new FileInfo(fileName);
            if (!(info.Exists && info.Length == chatHtml.Length))
            {
                // Rebuilds the file from the embedded template, replacing any existing content.
                HtmlWrite(fileName);
            }
        }
        /// <summary>
        /// The StreamWriter(string) constructor creates the file or overwrites an existing one and
        /// writes UTF-8 by default.
        /// </summary>
        private static void HtmlWrite(string fileName)
        {
            StreamWriter writer = new StreamWriter(fileName);
            writer.Write(chatHtml);
            writer.Flush();
            // Closing releases the file handle so the browser control can open the page
            // afterwards.
            writer.Close();
        }
    }
}
